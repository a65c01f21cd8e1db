/*
 * Loads the mainScreen scene when this object's collider is clicked.
 */
using UnityEngine;

public class playButton : MonoBehaviour {

	void OnMouseDown(){
	
		Application.LoadLevel("mainScreen");
	}
}
