/*
 * Rotates a wheel widget as the touch is dragged around its screen pivot and passes the angle to
 * Car.instance.SetSteer. While the wheel is not held, Update turns it back toward zero at rotSpeed
 * degrees per second.
 */
using UnityEngine;

public class Handler : MonoBehaviour 
{
	private float angle = 0.0f;
	
	private Camera guiCam;

	private Vector3 vPivot;
	private Vector3 vDownDir;

	public float rotSpeed = 360.0f;

	public bool isDown = false;

	public void ChangeAngle( float angle )
	{
		this.angle = angle;
		transform.eulerAngles = Vector3.zero;
	}

	void OnPress( bool isDown )
	{
		this.isDown = isDown;

		if( isDown )
		{
			// The pivot's screen position comes from Start, so Start must have run before the
			// first press.
			vDownDir = new Vector3( UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y,0 ) - vPivot;
		}	
	}

	void OnDrag(Vector2 delta)
	{
		Vector3 vDragDir = new Vector3( UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y,0 ) - vPivot;
		
		angle += NGMath.Angle180( vDownDir, vDragDir );
		// The angle is clamped to one full turn either way, so the steer value -angle/360 stays
		// within -1 to 1; for example, an angle of 180 gives -0.5.
		angle = Mathf.Max( -360, Mathf.Min( angle, 360 ) );
		
		transform.eulerAngles = new Vector3( 0, 0, angle );			
		
		vDownDir = vDragDir;
		
		Car.instance.SetSteer( -angle / 360 );
	}
	
	// Use this for initialization
	void Start () 
	{
		guiCam = NGUITools.FindCameraForLayer( gameObject.layer );
		vPivot = guiCam.WorldToScreenPoint( transform.position );
	}
	
	void Update () 
	{
		if( !isDown )
		{
			if( angle != 0 )
			{
				float rotAngle = -Mathf.Sign( angle ) * rotSpeed * Time.deltaTime;
				
				// Shortens the final step so the angle lands exactly on zero instead of passing
				// it.
				if( Mathf.Abs(angle) < Mathf.Abs(rotAngle) )
				{
					rotAngle = -angle;
				}
			
				transform.Rotate(new Vector3(0, 0, rotAngle));
				angle += rotAngle;
				Car.instance.SetSteer( -angle / 360 );
			}
		}
	}
}
