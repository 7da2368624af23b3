// Stand-in for NGUI: the label's text, and the button message that NGUI sends to its target when
// the button is clicked (the host's `tap` sends OnClick to the button, as NGUI's camera does).
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick () {
		target.SendMessage(functionName, gameObject);
	}
}
