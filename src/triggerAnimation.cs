/*
 * Plays the eatEgg animation trigger when a collider enters, skipping a repeat entry by the same
 * collider.
 */
using UnityEngine;

public class triggerAnimation : MonoBehaviour {

	Collider2D checkCollision;
	Animator anmrPlayer;


	void Start () {


		 anmrPlayer = GetComponent<Animator>();
		 

	}


	void OnTriggerEnter2D(Collider2D collision){

		if(checkCollision !=collision){

			anmrPlayer.SetTrigger("eatEgg");

			checkCollision = collision; 	

		}


	}
}
