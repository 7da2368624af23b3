/*
 * Shows three full-screen tutorial buttons in turn, using the jump, sliding and dash styles. Each
 * click advances count, and the third click sends "gogo" to the GameManager object to start the
 * stage.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
	public GUIStyle tuto_jump = null;
	public GUIStyle tuto_sliding = null;
	public GUIStyle tuto_dash = null;
	GameObject GameManager;
	public Texture Btn_jump;
	public Texture Btn_sliding;
	public Texture Btn_dsah;

	int count;

	// Use this for initialization
	void Start () {
		GameManager = GameObject.Find ("GameManager");
		count = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnGUI()
	{
		if (count == 1) {
			if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", tuto_jump)) {
				count = 2;
			}
		}
		
		if (count == 2) {
			if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", tuto_sliding)) {
				count = 3;
			}
		}
		
		if (count == 3) {
			if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", tuto_dash)) {
				count = 4;
				// Count 4 matches no branch, so OnGUI draws nothing after this.
				GameManager.SendMessage ("gogo");
			}
		}
	}
}
