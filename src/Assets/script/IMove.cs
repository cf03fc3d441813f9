/*
 * Moves this object around a loop of three target objects, 1 to 2 to 3 and back to 1, only while
 * BirdScript.BirdMovement is true. Each frame it turns toward the current target and steps toward
 * it at speed, then switches target once it is within 3 units on x and z.
 */
using UnityEngine;

public class IMove : MonoBehaviour {
	public GameObject position1;
	
	public GameObject position2;
	public GameObject position3;
	
	/// <summary>
	/// Exactly one of these is meant to be true, naming the current target; Start selects
	/// position1.
	/// </summary>
	private bool P1= false;
	private bool P2 = false;
	private bool P3 = false;
	
	public int speed = 50;
	
	// Use this for initialization
	void Start () 
	{
		P1=true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(BirdScript.BirdMovement)
		{
			
			if(P1)
			{
				transform.LookAt(position1.transform);
				
				Vector3 targetPosition  = position1.transform.position;
		     	// Slerp with factor deltaTime*2 covers about 3% of the remaining angle per frame
		     	// at 60 fps, so the turn eases in rather than snapping.
		     	Quaternion wantedRotation  = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
		     	transform.rotation  = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * 2);
				
				 // MoveTowards never overshoots the target; at speed 50 and 60 fps a frame moves
				 // at most about 0.83 units.
				 transform.position = Vector3.MoveTowards(transform.position,position1.transform.position,Time.deltaTime*speed);
				
				
			}
			else if(P2)
			{
				Vector3 targetPosition  = position2.transform.position;
		     	Quaternion wantedRotation  = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
		     	transform.rotation  = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * 2);
				
				transform.position = Vector3.MoveTowards(transform.position,position2.transform.position,Time.deltaTime*speed);
			}
			else if(P3)
			{
				Vector3 targetPosition  = position3.transform.position;
		     	Quaternion wantedRotation  = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
		     	transform.rotation  = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * 2);
				
				transform.position = Vector3.MoveTowards(transform.position,position3.transform.position,Time.deltaTime*speed);
			}
			
			
			
			
			// The arrival test is a 6 by 6 box on x and z only, so height is ignored: at (102, 40,
			// 99) the object has reached a target at (100, 0, 100). The three tests run in order,
			// so when boxes overlap, the last matching one decides the next target.
			if(transform.position.x <= position1.transform.position.x+3)
			  if(transform.position.x >= position1.transform.position.x-3)
			   if(transform.position.z <= position1.transform.position.z+3)
			      if(transform.position.z >= position1.transform.position.z-3)
			   {
						P2 = true;
						P1= false;
						P3=false;
			   }
			
			if(transform.position.x <= position2.transform.position.x+3)
			  if(transform.position.x >= position2.transform.position.x-3)
			   if(transform.position.z <= position2.transform.position.z+3)
			      if(transform.position.z >= position2.transform.position.z-3)
			   {
						P2 = false;
						P1= false;
						P3=true;
			   }
			
			if(transform.position.x <= position3.transform.position.x+3)
			  if(transform.position.x >= position3.transform.position.x-3)
			   if(transform.position.z <= position3.transform.position.z+3)
			      if(transform.position.z >= position3.transform.position.z-3)
			   {
						P2 = false;
						P1= true;
						P3=false;
			   }
		
		}
	}
}
