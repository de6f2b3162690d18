/*
 * A mode-selection menu: Start routes clicks from three buttons into one handler, which tells them
 * apart by object name. Back returns to the main menu, career opens level selection, and free ride
 * saves its mode and a fixed level number to PlayerPrefs, then loads scene index 1 asynchronously.
 * Update refreshes the cash label from ScoreController.totalScore every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MOdeSelection : MonoBehaviour {

	public GameObject MainManuePanel;

	public GameObject LevelSlectPanel;

	public GameObject LoadingPanel;

	public GameObject FreeRideButton;
	
	public GameObject CareerStartButton;
	
	public GameObject BackToMainButton;
   

    private AsyncOperation AsyOp;

    public bool loading;

    public UILabel _TotalCashLabel;

   
  


	// Use this for initialization
	void Start () 
    {

        UIEventListener.Get(FreeRideButton).onClick += MyClik;
        UIEventListener.Get(CareerStartButton).onClick += MyClik;
        UIEventListener.Get(BackToMainButton).onClick += MyClik;


        // Ads show unless "No Ads" is exactly 1; a missing key reads as 0, so ads show by default.
        if (PlayerPrefs.GetInt("No Ads") != 1)
        {
            admobe.bannerView.Show();
            admobe.interstitial.Show();
        
        }
        else
        {
            return;
        
        }
	}

	public void Loadlevel()
    {
		LoadingPanel.SetActive(true);
		gameObject.SetActive(false);
        AsyOp = Application.LoadLevelAsync(1);
			
	}

    public void MyClik(GameObject btn)
    {
        // Buttons are matched by name, so two buttons sharing a name would both take the first
        // matching branch.
        if(btn.gameObject.name == BackToMainButton.name)
        {
			
			gameObject.SetActive(false);
			MainManuePanel.SetActive(true);
           
        }
        else if(btn.gameObject.name == CareerStartButton.name)
        {

			gameObject.SetActive(false);
			LevelSlectPanel.SetActive(true);
			PlayerPrefs.SetInt("MOdeSlection",1);
        }
        else if(btn.gameObject.name == FreeRideButton.name)
        {
			PlayerPrefs.SetInt("MOdeSlection",0);
			PlayerPrefs.SetInt("LevelNumber",15);
			Loadlevel();
        }
    }
	// Update is called once per frame
	void Update () 
    {


        _TotalCashLabel.text = "" + ScoreController.totalScore;

	}
}
