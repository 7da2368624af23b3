/*
 * Stage select screen: Awake clones the template stage button 50 times under the same parent and
 * names the clones 1 to 50. Clones up to one past the stored clear_stage are unlocked, so
 * clear_stage 3 unlocks 1 to 4. StartStage loads "scene_1_" plus the clone's name only when its
 * Lock child is inactive.
 */
using UnityEngine;

public class select_stage : MonoBehaviour {
	public GameObject stage;
	int stage_num;
	int clear_stage;
	// Use this for initialization
	void Awake () {
		Time.timeScale = 1.0f;
		clear_stage = PlayerPrefs.GetInt ("clear_stage");
		for (int i = 0; i < 50; i++) {
			GameObject stage_clone = Instantiate(stage) as GameObject;
			stage_clone.transform.parent = stage.transform.parent;
			stage_clone.transform.localScale = new Vector3(1,1,1);
			stage_clone.SetActive(true);
			stage_clone.transform.name = (i + 1).ToString();

			
			Transform stage_label = stage_clone.transform.FindChild("Label");
			Transform Lock = stage_clone.transform.FindChild("Lock");

			if (i < clear_stage + 1) {
				Lock.gameObject.SetActive(false);
			}
			stage_label.transform.GetComponent<UILabel>().text = stage_clone.transform.name;
		}
	}

	void Start () {

	}
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape)) {
			Back ();
		}
	}
	
	void StartStage(GameObject stage) {
		Transform Lock = stage.transform.FindChild("Lock");
		if (Lock.gameObject.activeSelf == false) {
			Application.LoadLevel ("scene_1_" + stage.transform.name);
		}
	}
	
	void Back() {
		Application.LoadLevel("sc01_menu");
	}

	void Reset() {
		PlayerPrefs.SetInt ("clear_stage", 0);
	}
}
