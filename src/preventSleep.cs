using UnityEngine;

public class preventSleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Stops the screen dimming, since tilting gives no touch input.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		// Back during play returns to the title rather than quitting.
		if (Input.GetKeyUp(KeyCode.Escape)) {
		
			Application.LoadLevel("titleScreen");
		}
	}

}
