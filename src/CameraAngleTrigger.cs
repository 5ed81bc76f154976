/*
 * Changes the angle of the SmoothFollow on the object named Main Camera: a Player entering this
 * trigger applies inAngle, and leaving it applies outAngle.
 */
using UnityEngine;

public class CameraAngleTrigger : MonoBehaviour
{
	public float inAngle;
	public float outAngle;	
	void OnTriggerEnter(Collider other) 
	{
		if( other.tag == "Player" )
		{
			// The camera is looked up by name on every event, so an object named Main Camera with
			// a SmoothFollow must exist whenever the player crosses the trigger.
			GameObject go = GameObject.Find( "Main Camera" );
			SmoothFollow sf = go.GetComponent<SmoothFollow>();
			sf.ChangeAngle( inAngle );
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if( other.tag == "Player" )
		{
			GameObject go = GameObject.Find( "Main Camera" );
			SmoothFollow sf = go.GetComponent<SmoothFollow>();
			sf.ChangeAngle( outAngle );
		}
	}
	
	void Start ()
	{
	}
	
	void Update()
	{}
}
