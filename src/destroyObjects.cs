/*
 * Removes falling objects that reach its trigger. A missed egg costs a life, and with none left it
 * resets the score and loads the title screen. Rotten eggs are simply destroyed.
 */
using UnityEngine;

public class destroyObjects : MonoBehaviour {



   void OnTriggerEnter2D(Collider2D collisionObject){

		// The high score is saved on every trigger entry, whatever the tag.
		int hsResult = PlayerPrefs.GetInt("highscore");
		int currentScore = destroyObjectsScore.myScore;

		if(hsResult < currentScore)
		{
			PlayerPrefs.SetInt("highscore",currentScore);
		}

		if(collisionObject.gameObject.tag=="egg"){

			Destroy(collisionObject.gameObject);
			if(destroyObjectsScore.lives<1){
		
				destroyObjectsScore.myScore = 0;
				Application.LoadLevel("titleScreen");
			}
			else{

				destroyObjectsScore.lives=destroyObjectsScore.lives-1;
			}

			
		}

		else if(collisionObject.gameObject.tag=="rottenEgg"){

			Destroy(collisionObject.gameObject);
		}
	}



}
