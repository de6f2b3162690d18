/*
 * Runs the in-level UI: it routes every pause, fail and level-up button to one click handler,
 * keeps the score label and music in step with Time.timeScale, and swaps panels when play pauses,
 * fails or completes. Pausing, failing and levelling up all set Time.timeScale to 0 and set
 * StopSound so Update stops the music. They also hide the pause button and gameplay UI and disable
 * SteeringWhele, and ResumeMethod undoes these steps. Level progress lives in the PlayerPrefs keys
 * LevelNumber and LeveltoUnlock, which the Home and Next level-up buttons advance before loading a
 * scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using EVP;
public class GameplayUIController : MonoBehaviour {
	public UILabel _ScoreLabel;
	public GameObject ScoreControllerObject;
    public GameObject PauseButton;
	public AudioSource GameplayMusic;
	public GameObject GameManager;
	/// <summary>
	/// Found on GameManager in Start; the Next button sets its Next_Level flag.
	/// </summary>
	playerPositionHoldar _GameManagerScript;
    public bool Fire;
	public GameObject PausePanel, Home_pause, Resume_pause,replay_pause;
	public GameObject levelUpPanel, Home_LevelUP, Next_LevelUP, Replay_LevelUP;
	public GameObject levelFailPanel, Home_LevelFail, Retry_LevelFail;
    /// <summary>
    /// Holds the operation returned by LoadLevelAsync in Loadlevel.
    /// </summary>
    AsyncOperation AsyOp;
    public GameObject LoadingPanel;
	public  int LevelNumber;
    public GameObject GameplayUI;
    public GameObject _ControleStart;


    // Start is called before the first frame update
    void Start () {
        Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
        // Music is forced to 1 each time this scene starts, so Update plays music unless StopSound
        // is set or time is frozen.
        PlayerPrefs.SetInt("Music", 1 );


            
		_GameManagerScript = GameManager.GetComponent<playerPositionHoldar>(); 
		GameplayMusic = gameObject.GetComponent<AudioSource>();

		// Update reads this again every frame, so the field holds the stored level as of the last
		// frame.
		LevelNumber = PlayerPrefs.GetInt ("LevelNumber");
        // All nine buttons call MyClick, which tells them apart by GameObject name, so the buttons
        // need distinct names.
        UIEventListener.Get (PauseButton).onClick += this.MyClick;
        UIEventListener.Get (Resume_pause).onClick += this.MyClick;
        UIEventListener.Get (replay_pause).onClick += this.MyClick;
        UIEventListener.Get (Home_pause).onClick += this.MyClick;

        UIEventListener.Get (Retry_LevelFail).onClick += this.MyClick;
        UIEventListener.Get (Home_LevelFail).onClick += this.MyClick;

        UIEventListener.Get (Next_LevelUP).onClick += this.MyClick;
        UIEventListener.Get (Replay_LevelUP).onClick += this.MyClick;
        UIEventListener.Get (Home_LevelUP).onClick += this.MyClick;
        if (PlayerPrefs.GetInt ("DontRepeate") != 0) {
            PlayerPrefs.SetInt ("DontRepeate", 0);
            PlayerPrefs.SetInt ("LeveltoUnlock", 1);
        }

        ScoreControllerObject = GameObject.FindGameObjectWithTag ("ScoreController");

        admobe.bannerView.Show();

    }
    public void Loadlevel() {
        LoadingPanel.SetActive(true);
        // Scene index 1 loads in the background while LoadingPanel is shown; the replay and retry
        // buttons both use this.
        AsyOp = Application.LoadLevelAsync(1);

    }
    void Update () {

        // The score label is refreshed only while time runs, so it stays frozen behind the pause,
        // fail and level-up panels.
        if(Time.timeScale != 0 ) {

            _ScoreLabel.text = "" + ScoreController.score;

        }

        // The else condition is the exact negation of this one, so each frame either starts the
        // music if it is stopped or stops it if it is playing.
        if(PlayerPrefs.GetInt("Music") == 1 &&  Time.timeScale > 0 && !StopSound) {
            if(!GameplayMusic.isPlaying) {
                GameplayMusic.Play();
            }
        }
        else if(PlayerPrefs.GetInt("Music") == 0  ||  Time.timeScale <= 0 || StopSound) {
            if(GameplayMusic.isPlaying) {
                GameplayMusic.Stop();
            }
        }
      
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            

        }

		LevelNumber = PlayerPrefs.GetInt ("LevelNumber");
     
    }

    public void MyClick( GameObject btn  ) {
		
		// Pause acts only when timeScale is exactly 1; if time is already frozen, the click falls
		// through to the name checks below.
		if (btn.gameObject.name == PauseButton.name && Time.timeScale == 1) {

			PauseMethod();
		}
		

		else if(btn.gameObject.name == Resume_pause.name) {
            
            ResumeMethod();
        }
		else if(btn.gameObject.name == Home_pause.name) {
			Application.LoadLevel (0);
			PlayerPrefs.SetInt ("MainMenuePanleActive", 1);
		}

		else if(btn.gameObject.name == replay_pause.name) {
			Loadlevel();
			PausePanel.SetActive (false);
			
			admobe.bannerView.Show();
			admobe.interstitial.Show();
		}

		else if(btn.gameObject.name == Retry_LevelFail.name) {
			Loadlevel();
			levelFailPanel.SetActive (false);
			
			admobe.bannerView.Show();
			admobe.interstitial.Show();
		}
		else if(btn.gameObject.name == Home_LevelFail.name) {
			PlayerPrefs.SetInt ("MainMenuePanleActive", 1); 
			Application.LoadLevel (0);
		}

		else if(btn.gameObject.name == Replay_LevelUP.name) {
			Loadlevel();
			levelUpPanel.SetActive (false);
		}
		else if(btn.gameObject.name == Home_LevelUP.name) {
			Application.LoadLevel (0);
			// LeveltoUnlock rises by one only if it is not ahead of the current level. For
			// example, with LevelNumber 3 and LeveltoUnlock 3 it becomes 4, and with LeveltoUnlock
			// 5 it stays 5.
			if (PlayerPrefs.GetInt ("LeveltoUnlock") <= LevelNumber) {
				PlayerPrefs.SetInt ("LeveltoUnlock",PlayerPrefs.GetInt ("LeveltoUnlock")+ 1);
			}
		}
		else if(btn.gameObject.name == Next_LevelUP.name) {
            LoadingPanel.SetActive(true);
            PlayerPrefs.SetInt ("MainMenuePanleActive", 0);
			// The stored level goes up first, but the check below uses the LevelNumber field from
			// the last Update. With a stored 3, PlayerPrefs becomes 4 while the field is still 3,
			// so LeveltoUnlock 3 becomes 4.
			PlayerPrefs.SetInt ("LevelNumber", PlayerPrefs.GetInt ("LevelNumber") +  1 );
			if (PlayerPrefs.GetInt ("LeveltoUnlock") <= LevelNumber) {
				PlayerPrefs.SetInt ("LeveltoUnlock",PlayerPrefs.GetInt ("LeveltoUnlock")+ 1);
			}
            Application.LoadLevel(1);
			levelUpPanel.SetActive (false);
			_GameManagerScript.Next_Level = true;

		}


	}


	public void LevelFail () {
		if(Time.timeScale != 0 ) {
            // The fail panel appears half a second later, and only if time is still running, so a
            // fail that arrives while paused or after level-up does nothing.
            Invoke("LevelFailPanelActive", .5f);
        }
		else {
			return;
		}

	}
	public void LevelFailPanelActive () {
         // Unlike LevelUPPanelActive, this also sets the bus pause flag.
         _BusPauseScript.pause = true;
        StopSound = true;
        Time.timeScale = 0;

        levelFailPanel.SetActive (true);
         PauseButton.SetActive(false);
        GameplayUI.SetActive(false);

        // If steering is already disabled, the early return also skips the ads below, so ads
        // appear only when steering was on.
        if (gameObject.GetComponent<SteeringWhele>().enabled ) {
            gameObject.GetComponent<SteeringWhele>().enabled = false;
        }
        else if (!gameObject.GetComponent<SteeringWhele>().enabled ) {
            return;
        }

        // Ads are skipped when the No Ads pref is 1.
        if(PlayerPrefs.GetInt("No Ads") != 1) {
            admobe.bannerView.Show();
            admobe.interstitial.Show();
        }
        else {
            return;
        }

	}
	public void LevelUP () {
		// Unlike LevelFail, there is no check on timeScale, so the panel opens two seconds later
		// whatever the state.
		Invoke("LevelUPPanelActive",2f);
	}
 
	public void LevelUPPanelActive () {
        StopSound = true;
        Time.timeScale = 0;

        levelUpPanel.SetActive(true);
        PauseButton.SetActive(false);
        GameplayUI.SetActive(false);

        if ( gameObject.GetComponent<SteeringWhele>().enabled ) {
            gameObject.GetComponent<SteeringWhele>().enabled = false;
        }
        else if ( !gameObject.GetComponent<SteeringWhele>().enabled ) {
            return;
        }

        if(PlayerPrefs.GetInt("No Ads") != 1) {
            admobe.bannerView.Show();
            admobe.interstitial.Show();
        }
        else {
            return;
        }

	}
    
    /// <summary>
    /// Read by Update every frame; pause, fail and level-up set it to true, and only ResumeMethod
    /// clears it.
    /// </summary>
    public bool StopSound;

    public void PauseMethod () {
        Advertisement.Show();

        _BusPauseScript.pause = true;
        StopSound = true;

        // Time freezes only from exactly 1; any other scale is left as is.
        if (Time.timeScale == 1) {
            Time.timeScale = 0;
        }

        PausePanel.SetActive(true);
        PauseButton.SetActive (false);
        GameplayUI.SetActive(false);

        if (gameObject.GetComponent<SteeringWhele>().enabled ) {
            gameObject.GetComponent<SteeringWhele>().enabled = false;
        }
        else if ( !gameObject.GetComponent<SteeringWhele>().enabled ) {
            return;
        }

    }

	public void ResumeMethod () {
        StopSound = false;
        // Resume always sets the scale back to 1, whatever it was before pausing.
        Time.timeScale = 1;



        _BusPauseScript.pause = false;


        PausePanel.SetActive (false);
        PauseButton.SetActive (true);
        GameplayUI.SetActive(true);

        // Steering is re-enabled only when ControleOption is 1; for any other value it stays
        // disabled after the pause.
        if (PlayerPrefs.GetInt ("ControleOption") == 1)
        {
            gameObject.GetComponent<SteeringWhele>().enabled = true;
        }

        else if (PlayerPrefs.GetInt ("ControleOption") == 0 )
            {
                return;
            }

    }

    /// <summary>
    /// Its pause flag is set by PauseMethod and LevelFailPanelActive and cleared by ResumeMethod.
    /// </summary>
    public RigidbodyPause _BusPauseScript;


}
