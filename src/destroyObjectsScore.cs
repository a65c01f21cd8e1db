using UnityEngine;

/// <summary>
/// Score and lives are static so other scripts and scenes read them without references.
/// </summary>
public class destroyObjectsScore : MonoBehaviour {

	public static int myScore;
	public static int lives =3;

	// Use this for initialization
	void Start () {
		// Static fields survive scene loads, so lives must be reset each time the scene starts.
		lives =3;
	
	}


	void OnTriggerEnter2D(Collider2D collisionObject){
	
		if(collisionObject.gameObject.tag=="egg"){

			Destroy(collisionObject.gameObject);
			myScore ++;

			GameObject playerMonster = GameObject.FindGameObjectWithTag("player");
			GameObject backGround = GameObject.FindGameObjectWithTag("ground");

			Vector3 nestPosition = playerMonster.transform.position;
			Vector3 backGroundPosition = backGround.transform.position;

			// The nest and ground rise 0.02 units per good egg until the ground reaches y = -6.
			if(backGroundPosition.y < -6){

				nestPosition.y = nestPosition.y+(1f/50);
				backGroundPosition.y = backGroundPosition.y+(1f/50);

			}
			
			playerMonster.transform.position = nestPosition;
			backGround.transform.position = backGroundPosition;

		}

		else if(collisionObject.gameObject.tag=="rottenEgg"){
		
			// A rotten egg at 0 lives is not destroyed; it ends the game instead, saving the high score
			// and resetting the score as a miss at 0 lives does.
			if(lives>0){

				Destroy(collisionObject.gameObject);
				lives--;

				
			}
			else{
	
				if(PlayerPrefs.GetInt("highscore") < myScore){
					PlayerPrefs.SetInt("highscore",myScore);
				}
				myScore = 0;
				Application.LoadLevel("titleScreen");
			}
		}


		else if(collisionObject.gameObject.tag=="heart"){
			
			// Hearts cap lives at 3 but still always add 5 points.
			if(lives<3){
				lives++;
			}

			myScore += 5;
			Destroy(collisionObject.gameObject);
			
			
		}
	}
}
