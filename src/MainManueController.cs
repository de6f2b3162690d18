/*
 * Runs the main menu: Start connects seven buttons to Myclick and shows banner and interstitial
 * ads. Myclick matches the clicked button by name to open mode selection, open store pages, or
 * show and answer the exit window. Update shows the total score each frame and opens the exit
 * window when escape is held.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour {

	public GameObject PlayButton,  MoreGamesButton, RateUsButton, NoAdsButton;
	public GameObject LevelSelectionPanel;
	public GameObject MainMenuePanel;
	public string GamePackageName ;
	public GameObject YesButton, NoBUtton;
	public GameObject ExitWindow;
	public GameObject ExitButton;

	public GameObject Mode_SlectionPanel;
	
	// Use this for initialization
	void Start () {
		if (Time.timeScale == 0 ) {
			
		}

		UIEventListener.Get (PlayButton).onClick += this.Myclick;
		UIEventListener.Get (MoreGamesButton).onClick += this.Myclick;
		UIEventListener.Get (RateUsButton).onClick += this.Myclick;
		UIEventListener.Get (ExitButton).onClick += this.Myclick;
		UIEventListener.Get (NoBUtton).onClick += this.Myclick;
		UIEventListener.Get (YesButton).onClick += this.Myclick;
		UIEventListener.Get (NoAdsButton).onClick += this.Myclick;

        admobe.bannerView.Show();
        admobe.interstitial.Show();
    }


	public void Myclick ( GameObject btn  ) {
	// Buttons are matched by GameObject name, so each needs a distinct name.
	if (btn.gameObject.name == PlayButton.name) {
			MainMenuePanel.SetActive (false);
		Mode_SlectionPanel.SetActive (true);
		}

		else if (btn.gameObject.name == MoreGamesButton.name) {
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}

		else if (btn.gameObject.name == ExitButton.name) {
			ExitWindow.SetActive (true);
		}

		else if (btn.gameObject.name == YesButton.name) {
			// The window is hidden before Application.Quit, which has no effect in the editor.
			ExitWindow.SetActive (false);
			Application.Quit();	
		}

		else if (btn.gameObject.name == NoBUtton.name) {
			ExitWindow.SetActive (false);	
		}

		else if (btn.gameObject.name == RateUsButton.name) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.CityBusDriver");
		}
		else if (btn.gameObject.name == NoAdsButton.name) {
			
		}

	}
	public UILabel TotalCashLabel;
    void Update () {

		// Reads the static total from ScoreController every frame.
		TotalCashLabel.text = "" + ScoreController.totalScore;

        // GetKey is true on every frame the key is held, so the window is re-activated each of
        // those frames; the No button hides it.
        if (Input.GetKey("escape")) {
            ExitWindow.SetActive(true);

        }
    }


}
