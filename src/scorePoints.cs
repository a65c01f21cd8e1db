/*
 * Shows the saved high score on this TextMesh at start, defaulting to 0.
 */
using UnityEngine;

public class scorePoints : MonoBehaviour {

	void Start () {

		int hsResult =0;

		if (PlayerPrefs.HasKey ("highscore")){

			hsResult = PlayerPrefs.GetInt("highscore");
			GetComponent<TextMesh>().text = ""+hsResult;
			

		}
		else{
			GetComponent<TextMesh>().text = ""+hsResult;

		}

	}
}
