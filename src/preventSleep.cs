using UnityEngine;

public class preventSleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// -1 stops the screen dimming, since tilting gives no touch input.
		Screen.sleepTimeout = -1;
	}
	
	// Update is called once per frame
	void Update () {
		// Back during play returns to the title rather than quitting.
		if (Input.GetKeyUp(KeyCode.Escape)) {
		
			Application.LoadLevel("titleScreen");
		}
	}

}
