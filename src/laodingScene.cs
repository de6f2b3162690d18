using UnityEngine;

public class laodingScene : MonoBehaviour {
	public UISlider _SliderValue;
	AsyncOperation AsyOp;
	public bool loading = false;

	// Use this for initialization
	void Start () {
		// Loads scene index 1, which activates by itself when done.
		AsyOp = Application.LoadLevelAsync (1);
	}
	
	// Update is called once per frame
	void Update () {
		if (!loading) {
			// Progress runs from 0 to 1.
			_SliderValue.value = AsyOp.progress;
		}
	
	}
}
