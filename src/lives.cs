/*
 * After each frame's updates, shows one heart per remaining life. It does this by toggling the
 * renderers of the objects tagged life1 to life3 from the shared lives count.
 */
using UnityEngine;

public class lives : MonoBehaviour {


	void LateUpdate () {

		GameObject heartLifeOne = GameObject.FindGameObjectWithTag("life1");
		GameObject heartLifeTwo = GameObject.FindGameObjectWithTag("life2");
		GameObject heartLifeThree = GameObject.FindGameObjectWithTag("life3");
		
		// Values outside 0 to 3 match no case, so the hearts keep their last state.
		switch(destroyObjectsScore.lives){
			
		case 0:
			
			heartLifeOne.renderer.enabled=false;
			heartLifeTwo.renderer.enabled=false;
			heartLifeThree.renderer.enabled=false;
			break;

		case 1:
			
			heartLifeOne.renderer.enabled=true;
			heartLifeTwo.renderer.enabled=false;
			heartLifeThree.renderer.enabled=false;
			break;
			
		case 2:
			
			heartLifeOne.renderer.enabled=true;
			heartLifeTwo.renderer.enabled=true;
			heartLifeThree.renderer.enabled=false;
			break;

		case 3:
			
			heartLifeOne.renderer.enabled=true;
			heartLifeTwo.renderer.enabled=true;
			heartLifeThree.renderer.enabled=true;
			break;

		}


	}
}
