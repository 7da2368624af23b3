/*
 * Runs a stage's UI and state: Start takes the stage number from the scene name, hides the
 * buttons, and either spawns the tutorial for stage 1 or spawns the player and starts the
 * countdown. The countdown in FixedUpdate sets the static GO flag. Messages such as pause, resume,
 * dead and clear switch button sets and set Time.timeScale to 0 or 1, and jump, slide and dash set
 * static flags on charControllerMovement.
 */
using UnityEngine;
using System;

public class player_prepebs : MonoBehaviour{
	public GameObject player;
	public static int Stage_Num = 0;
	private string Scene_name;
	public GameObject tutorial;

	private GameObject Btn_Exit;
	private GameObject Btn_Resume;
	private GameObject Btn_Next;
	private GameObject Btn_Retry;
	private GameObject Btn_Pause;
	private GameObject UI_Count;


	public GameObject UI_Controllert;
	public GameObject BG_Gray;
	public GameObject FX_Speed;
	
	private Transform UI_Count_Label;
	private Transform UI_Stage_Label;

	public static bool GO;
	private int Count;

	private float TIME;
	// Use this for initialization
	void Start () {
		AdmobScript.bannerView.Hide();

		Time.timeScale = 1.0f;
		GO = false;
		Btn_Exit = GameObject.Find("Btn_Exit");
		Btn_Resume = GameObject.Find("Btn_Resume");
		Btn_Next = GameObject.Find("Btn_Next");
		Btn_Retry = GameObject.Find("Btn_Retry");
		Btn_Pause = GameObject.Find("Btn_Pause");
		UI_Count = GameObject.Find("UI_Count");
		UI_Count_Label = UI_Count.transform.FindChild("Label");
		UI_Stage_Label = UI_Count.transform.FindChild("Stage_Label");
		UI_Controllert.SetActive(false);
		Btn_Exit.SetActive(false);
		Btn_Resume.SetActive(false);
		Btn_Next.SetActive(false);
		Btn_Retry.SetActive(false);
		Btn_Pause.SetActive(false);
		UI_Count.SetActive(false);
		BG_Gray.SetActive(true);
		FX_Speed.SetActive(false);
		

		Scene_name = Application.loadedLevelName;
		// Scene names are expected as "scene_1_" plus a number, so "scene_1_7" gives 7; any other
		// form makes Convert.ToInt32 throw a FormatException.
		Scene_name = Scene_name.Replace ("scene_1_", string.Empty);
		Stage_Num = Convert.ToInt32(Scene_name);



		if (Stage_Num == 1) {
			Instantiate(tutorial);
		}

		else {
			UI_Count.SetActive(true);
			Instantiate (player);
			TIME = Time.time;
		}
	}

	void gogo () {
		TIME = Time.time;
		Instantiate(player);
		UI_Count.SetActive(true);
	}
	
	void exit () {
		AdmobScript.bannerView.Show();
		Application.LoadLevel("sc01_select_stage");
	}
	
	void next() {
		AdmobScript.bannerView.Hide();
		Application.LoadLevel("scene_1_" + (Stage_Num+1).ToString());
	}
	void retry() {
		AdmobScript.bannerView.Hide();
		Application.LoadLevel("scene_1_" + Stage_Num.ToString());
	}
	void resume() {
		AdmobScript.bannerView.Hide();

		Time.timeScale = 1.0f;
		Btn_Exit.SetActive(false);
		Btn_Resume.SetActive(false);
		Btn_Pause.SetActive(true);
		BG_Gray.SetActive(false);
		UI_Controllert.SetActive(true);
		FX_Speed.SetActive(true);

	}
	void pause() {
		AdmobScript.bannerView.Show();
		Time.timeScale = 0.0f;
		Btn_Exit.SetActive(true);
		Btn_Resume.SetActive(true);
		Btn_Pause.SetActive(false);
		BG_Gray.SetActive(true);
		UI_Controllert.SetActive(false);
		UI_Count.SetActive(false);
		FX_Speed.SetActive(false);
	}

	void dead() {
		AdmobScript.bannerView.Show();

		Time.timeScale = 0.0f;
		Btn_Exit.SetActive(true);
		Btn_Retry.SetActive(true);
		Btn_Pause.SetActive(false);
		UI_Controllert.SetActive(false);
		UI_Count.SetActive(false);
		BG_Gray.SetActive(true);
		FX_Speed.SetActive(false);

	}

	void clear(){
		AdmobScript.bannerView.Show();
		
		// 스테이지 완료 시 저장.
		int clear_stage = PlayerPrefs.GetInt("clear_stage");
		// Only raises the stored highest cleared stage, so replaying an earlier stage never lowers
		// it; select_stage unlocks stages up to this value plus one.
		if (Stage_Num > clear_stage) {
			PlayerPrefs.SetInt("clear_stage", Stage_Num);
		}
		
		Time.timeScale = 0.0f;
		Btn_Exit.SetActive(true);
		Btn_Next.SetActive(true);
		Btn_Pause.SetActive(false);
		UI_Controllert.SetActive(false);
		BG_Gray.SetActive(true);
		FX_Speed.SetActive(false);

	}

	void jump() {
		if (charControllerMovement._controller.isGrounded)
			charControllerMovement.swipeUp = true;
	}
	void slide() {
		if (charControllerMovement._controller.isGrounded)
			charControllerMovement.swipeDown = true;
	}

	void dash() {
		charControllerMovement.doubleTouch = true;
	}

	// Update is called once per frame
	void Update () {
		// GO keeps Escape from pausing during the countdown, and the timeScale check ignores it
		// while already paused, dead or cleared.
		if (Input.GetKey(KeyCode.Escape) && Time.timeScale != 0 && GO == true) {
			pause();
		}
	}

	void FixedUpdate () {
		if (UI_Count.activeSelf == true) {
			UI_Stage_Label.transform.GetComponent<UILabel>().text = "STAGE " + Stage_Num.ToString();
			// Counts half-seconds left of a 2 second countdown, floored: 0.3 s after TIME gives
			// floor(3.4) = 3. Between 1.5 and 2 s it is 0 and shows GO, and after 2 s it is
			// negative and hides the countdown.
			Count = (int) Math.Floor((TIME + 2.0f - Time.time) * 2.0f);
			if (Count > 0) {
				UI_Count_Label.transform.GetComponent<UILabel>().text = Count.ToString();
			}
			else if (Count == 0) {
				UI_Count_Label.transform.GetComponent<UILabel>().text = "GO";
				// Count stays 0 for several fixed steps, so GO makes the controls and pause button
				// switch on only once.
				if (GO == false) {
					GO = true;
					BG_Gray.SetActive(false);
					UI_Controllert.SetActive(true);
					Btn_Pause.SetActive(true);
					FX_Speed.SetActive(true);
				}
			}
			else if (Count < 0) {
				UI_Count.SetActive(false);
			}
		}
	}
}
