using UnityEngine;

public class menu_pc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loops the run clip on the menu character so it keeps playing.
		animation["run"].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
