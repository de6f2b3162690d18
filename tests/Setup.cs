using UnityEngine;
using UnityEngine.Advertisements;

// The engine stand-in keeps static state, so the tests run one at a time, each from a clean start.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Fresh
{
	public Fresh ()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.held.Clear();
		Application.quitAsked = false;
		Application.urlOpened = null;
		Advertisement.shown = admobe.bannerView.shown = admobe.interstitial.shown = 0;
		ScoreController.score = ScoreController.totalScore = 0;
	}
}
