/*
 * Holds the game frozen until the player picks a control scheme, then resumes play, shows the
 * gameplay UI and saves the choice in PlayerPrefs. Both buttons share one click handler.
 */
using UnityEngine;
using EVP;
using UnityEngine.EventSystems;
public class ConroleOption : MonoBehaviour
{

	public GameObject ArrowControles;
	public SteeringWhele _SteeringWhele;
	public GameObject ControlePanel;
	public GameObject SteeringButton;
	public GameObject ArrowButton;
	public GameObject GameplayPanel;
	public GameObject UIRoot;
	public GameObject PauseButton;
	public RigidbodyPause _RigidbodyPause;
	// Use this for initialization
	void Start()
	{
		// Play stays stopped until either button is clicked.
		Time.timeScale=0;
		// Replaces any inspector-assigned reference with the component found on UIRoot.
		_SteeringWhele=UIRoot.gameObject.GetComponent<SteeringWhele>();
		UIEventListener.Get (SteeringButton).onClick +=myClick;
		UIEventListener.Get (ArrowButton).onClick +=myClick;
	}

	void myClick(GameObject btn)
	{
		// Buttons are told apart by name, so if both share a name the steering branch always wins.
		if (btn.gameObject.name == SteeringButton.name) {
			_RigidbodyPause.pause=false;
			Time.timeScale=1f;
			ControlePanel.SetActive(false);
            _SteeringWhele.enabled=true;
			ArrowControles.SetActive(false);
			GameplayPanel.SetActive(true);
			PauseButton.SetActive(true);
			// Stores 1 for the steering wheel and 0 for arrows.
			PlayerPrefs.SetInt("ControleOption",1);
			} 
		else if (btn.gameObject.name == ArrowButton.name) {
			_RigidbodyPause.pause=false;
			Time.timeScale=1f;
			ControlePanel.SetActive(false);
            _SteeringWhele.enabled=false;
			ArrowControles.SetActive(true);
			GameplayPanel.SetActive(true);
			PauseButton.SetActive(true);
			PlayerPrefs.SetInt("ControleOption",0);
			}
	}


}
