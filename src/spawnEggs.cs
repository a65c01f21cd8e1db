/*
 * Drops one of three prefabs at a random x, with the gap between drops shrinking as the shared
 * score rises.
 */
using UnityEngine;

public class spawnEggs : MonoBehaviour
{

	public GameObject[] spawnedEgg;
	public int counter ;

	// Use this for initialization
	void Start () {
	
		counter = 8;
		// spawn runs every 0.1 s after 1 s. A drop happens every counter+1 calls, so 8 gives 0.9
		// s.
		InvokeRepeating("spawn",1,0.1f);
		
		
	}
	
	void spawn(){
		
		float x = UnityEngine.Random.Range(-2.8f,2.5f);
		float randEgg = UnityEngine.Random.Range(0f,1f);

	   // Random.Range always between (min and max)
		
		if(counter == 0){

		// About 75% pick prefab 0, 20% prefab 1 and 5% prefab 2. The spawner moves to x and the
		// copy sits on it.
		if(randEgg <= 0.75f){
		
			GameObject _newEgg = Instantiate(spawnedEgg[0]) as GameObject;
			transform.position = new Vector3(x, transform.position[1], transform.position[2]);
			_newEgg.transform.position = transform.position;
		
		}else if(randEgg > 0.75f && randEgg < 0.95f){

			GameObject _newEgg = Instantiate(spawnedEgg[1]) as GameObject;
			transform.position = new Vector3(x, transform.position[1], transform.position[2]);
			_newEgg.transform.position = transform.position;
		
		}else{

			GameObject _newEgg = Instantiate(spawnedEgg[2]) as GameObject;
			transform.position = new Vector3(x, transform.position[1], transform.position[2]);
			
			_newEgg.transform.position = transform.position;
		
		}
			 
	
			int playerScore = destroyObjectsScore.myScore;

			// Higher scores give a smaller counter: score 55 sets 5, a drop every 0.6 s, and above
			// 150 it is 2, every 0.3 s.
			if(playerScore <= 10){
				counter=8;
			}else if(playerScore > 10 && playerScore <= 20){
				counter=7;
			}else if(playerScore > 20 && playerScore <= 40){
				counter=6;
			}else if(playerScore > 40 && playerScore <= 70){
				counter=5;
			}else if(playerScore > 70 && playerScore <= 100){
				counter=4;
			}else if(playerScore > 100 && playerScore <= 150){
				counter=3;
			}else {
				counter=2;
			}

			
			
		
		}else
			counter --;
		
		
		
	}
	
}
