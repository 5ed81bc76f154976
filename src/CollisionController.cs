/*
 * On a physics collision with a Player or Parking collider, passes demage to GameController.Crash
 * and spawns a CrashEffect prefab at this object, which is destroyed after five seconds.
 */
using UnityEngine;

public class CollisionController : MonoBehaviour
{
	public bool showDebug = false;
	private GameController game;
	public int demage = 1;
	
	void Start ()
	{
		
	}	
	
	void Update ()
	{
	}

	void OnCollisionEnter ( Collision other )
	{
		if( showDebug )
		{
			print( "OnCollisionEnter : tag = " + other.collider.tag + ", name = " + other.collider.name + ", demage = " + demage );
		}

		// A demage of zero makes the object harmless: no crash is reported and no effect spawns,
		// though the debug print above still runs.
		if( 0 == demage )
		{
			return;
		}

		// Player, Parking과 충돌 시 차량 피격 처리.
		if( other.collider.tag == "Player" || other.collider.tag == "Parking" )
		{
			GameController.instance.Crash( demage );

			GameObject goEffect = (GameObject)Instantiate( Resources.Load( "Prefabs/CrashEffect" ) );
			goEffect.transform.position = this.transform.position;
			Destroy( goEffect, 5.0f );
		}
	}
}
