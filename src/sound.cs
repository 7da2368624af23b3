using UnityEngine;

public class sound : MonoBehaviour {
	/// <summary>
	/// The static count persists across scene loads, so only the first instance ever made is kept;
	/// later copies in reloaded scenes destroy themselves.
	/// </summary>
	private static int count = 0 ;
	private int index = 0 ;
	
	// Use this for initialization
	void Awake () {
		index = count ;
		count ++ ;
		
		if (index == 0) {
			DontDestroyOnLoad(this.gameObject);
		}
		else{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
