/*
 * Flies this camera from one transform to another. MoveTo snaps to from, then Update lerps toward
 * to each frame and calls the optional callback once the position is within 0.002 of the target. A
 * touch or mouse click during the move calls Skip, which hands rendering to the camera named Main
 * Camera and starts CountDown.
 */
using UnityEngine;

public class MovingCamera : MonoBehaviour 
{
	public Transform from;
	public Transform to;

	public delegate void OnFinished();
	OnFinished function;
	
	private float move;
	public static float speedMove = 0.04f;
	public bool isMoving = false;

	public void MoveTo( Transform from, Transform to, OnFinished function = null )
	{
		this.from = from;
		this.to = to;
		this.function = function;

		// A lerp with t = 1 returns from exactly, so this is a snap rather than a blend.
		transform.position = Vector3.Lerp(transform.position, from.position, 1);
		transform.rotation = Quaternion.Lerp(transform.rotation, from.rotation, 1);

		Move();
	}

	public void Move()
	{
		isMoving = true;
		move = 0.0f;
	}

	public void Skip()
	{
		GameObject go = GameObject.Find( "Main Camera" );		
		go.camera.enabled = true;		
		camera.enabled = false;
		CountDown.Go();
	}

	void Awake()
	{
	}

	void Start()
	{
	}
	
	void Update() 
	{
		if( !isMoving )
			return;

		if( 0 < Input.touchCount )
		{        
			if( TouchPhase.Began == Input.GetTouch(0).phase )
	        {
				Skip();
				isMoving = false;
	        }
		}

		if( Input.GetMouseButtonDown(0) )
		{
			Skip();
			isMoving = false;
		}

		// With no target set, the move does nothing except keep waiting for a skip.
		if( null == to )
			return;

		// Each frame lerps from the current position by a growing fraction, so the camera eases
		// toward the target.
		move += speedMove * Time.deltaTime;
		
		transform.position = Vector3.Lerp(transform.position, to.position, move);
		transform.rotation = Quaternion.Lerp(transform.rotation, to.rotation, move);
		
		if( NGMath.Equal( transform.position, to.position, 0.002f ) )
		{
			isMoving = false;
			
			if( null != function )
				function();
		}
	}
}
