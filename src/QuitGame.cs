using UnityEngine;

/// <summary>
/// Escape maps to the Android back button, so pressing back here exits the app.
/// </summary>
public class QuitGame : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) { 
		
			Application.Quit();
		}
	}
}
