// Stand-in for NGUI: the button listener, label and slider that the scripts use. It draws nothing.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	// NGUI sends OnClick to the button that was touched.
	void OnClick () { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get (GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
