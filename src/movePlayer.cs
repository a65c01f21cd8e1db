using UnityEngine;

public class movePlayer : MonoBehaviour
{

	public static float speed = 45f;
	
	public static float maxX = 2.3f;
	public static float minX = -2.6f;
	
	/// <summary>
	/// Holds the last five x tilt readings, newest at index 0.
	/// </summary>
	public static float[] avgAccel = new float[5]; //amount of values for computing the current device acceleration
	
	void FixedUpdate ()
	{
		float xValue = 0;
		float horizontal;
		int index;
		int weight;
	
		horizontal = Input.acceleration.x;
		
		weight=1;
		
		//Loop trough the base
		for(index=(avgAccel.Length-1); index > 0 ; index--)
		{
			//transfer the arra
			avgAccel[index]=avgAccel[index-1];
			
			//Calculate de actual accel
			xValue = xValue + (avgAccel[index]*weight);
			
			//add to th weight
			weight++;
		}
		
		//evaluate the input a magnito factor px/s and add the px values
		avgAccel[0]=horizontal;
		
		//Calculate the actual accel
		xValue = xValue + (avgAccel[0]*5); // set the current accel to high value due to increasing accurancy has more weight
		
		// Weights total 1+2+3+4+5 = 15, so this is a weighted average favouring the newest
		// reading.
		if(xValue != 0){
		//avg the overall px/sec value
		horizontal = xValue/15;
		}
		
		horizontal = horizontal * speed * Time.deltaTime;
		horizontal = horizontal + transform.position.x;
		
		// Keeps the nest within the visible lane.
		horizontal = Mathf.Clamp(horizontal,minX,maxX);
		transform.position = new Vector3(horizontal,transform.position.y,transform.position.z);
	}
}  
