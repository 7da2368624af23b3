/*
 * Runs the player in a stage: Start sorts every object tagged "load" by z and deactivates them
 * all. Update moves two cursors through that sorted array, switching segments on ahead of the
 * player and off behind it, casts a ray down to place the shadow, and sends "clear" or "dead" to
 * the GameManager object. Hitting a "dead" object, or a "broken_wall" while dash is not playing,
 * destroys the player and sets both gogo flags false.
 */
using UnityEngine;

public class gameplay : MonoBehaviour {

	public GameObject shadow;
	private GameObject finish_bg;
	private GameObject GameManager;

	private int load_count;
	private int bg_true;
	private int bg_false;

	private GameObject[] arr_bg;

	// Use this for initialization
	void Start () {
		finish_bg = GameObject.FindGameObjectWithTag("Finish");
		GameManager = GameObject.Find("GameManager");
		BGAni.gogo = true;
		BGAni_load.gogo = true;
		bg_true = 0;
		bg_false = 0;
		arr_bg = GameObject.FindGameObjectsWithTag ("load");
		// Bubble sort ascending by z, so both cursors in Update can advance by index; z values 30,
		// 10, 20 become 10, 20, 30.
		for (int i = arr_bg.Length - 1; i > 0; --i) {
			for (int c = 0; c < i; ++c) {
				if(arr_bg[c].transform.position.z > arr_bg[c+1].transform.position.z)
				{
					GameObject temp = arr_bg[c];
					arr_bg[c] = arr_bg[c+1];
					arr_bg[c+1] = temp ;
				}
			}
		}
		foreach(GameObject stage in arr_bg)
		{
			stage.active = false;
		}
	}
	void OnControllerColliderHit(ControllerColliderHit hit) {
		if (hit.gameObject.tag == "dead") {
			Destroy (gameObject);
			GameManager.SendMessage("dead");
			BGAni.gogo = false;
			BGAni_load.gogo = false;
		}
		if (hit.gameObject.tag == "broken_wall") {
			if (animation.IsPlaying ("dash")){
				Destroy (hit.gameObject.transform.parent.gameObject);
			}
			else{
				Destroy (gameObject);
				GameManager.SendMessage("dead");
				BGAni.gogo = false;
				BGAni_load.gogo = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (bg_true < arr_bg.Length) {
			// Activates at most one segment per frame, once it is less than 40 units ahead of the
			// player.
			if (arr_bg [bg_true].transform.position.z - transform.position.z < 40) {
				arr_bg [bg_true].active = true;
				bg_true = bg_true + 1;
			}
		}
		if (bg_false < arr_bg.Length) {
			if (arr_bg [bg_false].transform.position.z - transform.position.z < -10) {
				arr_bg [bg_false].active = false;
				bg_false = bg_false + 1;
			}
		}
	
		Vector3 down = transform.TransformDirection(Vector3.down);
		RaycastHit shadow_hit;
		if (Physics.Raycast (transform.position, down, out shadow_hit, 10)) {
			shadow.renderer.enabled = true;
			shadow.transform.position = new Vector3 (transform.position.x, transform.position.y - shadow_hit.distance + 0.1f, transform.position.z- 0.3f);
		} else {
			shadow.renderer.enabled = false;
		}


		if (transform.position.z > finish_bg.transform.position.z)
			GameManager.SendMessage("clear");

		if (transform.position.y < -10)
		{
			GameManager.SendMessage("dead");
		}
	}
}
