/*
 * Copies the shared current score into this TextMesh every physics step.
 */
using UnityEngine;

public class scorePointsInGame : MonoBehaviour {

	void FixedUpdate () {

		GetComponent<TextMesh>().text = ""+destroyObjectsScore.myScore;

	}
}
