/*
 * Main menu: Start reads the stored "sound" preference, where 1 means on and anything else,
 * including an unset key, means off, and sets the listener volume and the ON and OFF icons to
 * match. Escape toggles the UI_Exit panel, and gogo, quit and download load the stage select
 * scene, quit, or open a URL.
 */
using UnityEngine;

public class main : MonoBehaviour {
	public GameObject Btn_GO;
	public GameObject Btn_QUIT;
	public GameObject Btn_SOUND;

	public GameObject UI_Exit;

	private Transform sn_on;
	private Transform sn_off;
	// Use this for initialization
	void Start () {
		sn_on = Btn_SOUND.transform.FindChild("ON");
		sn_off = Btn_SOUND.transform.FindChild("OFF");
		if (PlayerPrefs.GetInt("sound") == 1){
			AudioListener.volume = 1;
			sn_on.gameObject.SetActive(true);
			sn_off.gameObject.SetActive(false);
		}
		else{
			AudioListener.volume = 0;
			sn_on.gameObject.SetActive(false);
			sn_off.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(UI_Exit.activeSelf){
				UI_Exit.SetActive(false);
			}
			else{
				UI_Exit.SetActive(true);
			}
		}
	}

	void gogo () {
		Application.LoadLevel("sc01_select_stage");
	}
	
	void quit () {
		Application.Quit();
	}
	
	void download () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
	}

	/// <summary>
	/// Branches on the stored value, so an unset key counts as off and the first call turns sound
	/// on.
	/// </summary>
	void sound() {
		if (PlayerPrefs.GetInt("sound") == 1) {
			PlayerPrefs.SetInt("sound", 0);
			AudioListener.volume = 0;
			sn_on.gameObject.SetActive(false);
			sn_off.gameObject.SetActive(true);
		}
		else{
			PlayerPrefs.SetInt("sound", 1);
			AudioListener.volume = 1;
			sn_on.gameObject.SetActive(true);
			sn_off.gameObject.SetActive(false);
		}
	}
}
