/*
 * Orbits a camera around a target. Each LateUpdate eases distance toward wantedDistance and pulls
 * in when a CameraCollision collider blocks the view. It can also ease back to a wanted yaw and
 * pitch, then places the camera behind the target and looks at it. Drag input changes yaw and
 * pitch, and any drag cancels the ease back.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	// The target we are following
	public Transform target;
	
	// The distance in the x-z plane to the target
	public float distance = 20.0f;
	
	// the height we want the camera to be above the target
	public float height = 2f;
	
	public float targetHeight = 1f;

	public float angle = 45f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public float rotationX = 0;
	public float rotationY = 0;
	
	public float distanceSpeed = 15.0f;
	
	public float WantedAngle = 45.0f;
	private float WantedRotationY = 0;
	
	public float wantedDistance = 0.0f;
	
	private float dragSpeedX = 10.0f;
	private float dragSpeedY = 10.0f;
	
	public float rayOriginDistance = 2f;
	
	private bool enablePanning = false;
	Vector2 oldPosition;
	private bool rallback = false;
	/// <summary>
	/// Starts easing yaw back to 0 and pitch to WantedAngle in LateUpdate.
	/// </summary>
	public void Rallback() {
		rallback = true;
	}
	
	public void ChangeAngle(float angle) {
		WantedAngle = angle;
		rallback = true;
	}
	
	public void ChangeDistance(float dist) {
		wantedDistance = dist;
	}
	
	public void StartPan(Vector2 position) {
		oldPosition = position;
	}
	
	public void DragStart(Vector2 position) {
		oldPosition = position;
		enablePanning = true;
	}
	
	/// <summary>
	/// Runs only after DragStart or EnablePanning(true). StartPan alone records the position
	/// without enabling panning.
	/// </summary>
	public void Drag(Vector2 position) {
		if(!enablePanning) return;
		
		rallback = false;
		
		Vector2 delta = position - oldPosition;
		oldPosition = position;
		
		float dx = delta.x;
		float dy = delta.y;

		rotationY += dx * dragSpeedX * Time.deltaTime;
		angle += dy * dragSpeedY * Time.deltaTime;
		// Pitch is kept between 20 and 80 degrees.
		angle = Mathf.Min(Mathf.Max(20, angle), 80);

	}
	
	public void DragEnd() {
		enablePanning = false;
	}
	
	public void DragDelta(Vector2 delta) {
		
		rallback = false;
		
		rotationY += delta.x * dragSpeedX * Time.deltaTime;
		// Unlike in Drag, an upward delta lowers the pitch here.
		angle -= delta.y * dragSpeedY * Time.deltaTime;
		angle = Mathf.Min(Mathf.Max(20, angle), 80);
	}
	
	public void Rotate(float x, float y) {
		// Sets yaw outright but adds to pitch, with no clamp.
		rotationY = x;
		angle += y;
	}
	
	void Start () { 
	
	}
	
	public void EnablePanning(bool enable) {
		enablePanning = enable;
	}
	
	void Update() {
	
	}
	
	void LateUpdate () {

		// Early out if we don't have a target
		if (!target) return;

		// Calculate the current rotation angles
		float currentRotationAngle = target.eulerAngles.y + rotationY;
		float currentHeight = target.position.y + height;
		
		if(wantedDistance != distance) {
			float sign = Mathf.Sign(wantedDistance - distance);
			// Moves distanceSpeed units per second and snaps when it overshoots. At 20 heading
			// toward 10 with speed 15, a 0.5 s frame gives 12.5. The next frame would give 5, so
			// it snaps to 10.
			distance += Time.deltaTime * distanceSpeed * sign;
			
			if(sign != Mathf.Sign(wantedDistance - distance)) {
				distance = wantedDistance;
			}
		}

		Vector3 step = (transform.position - target.position);
		// The ray starts rayOriginDistance out from the target toward the camera and casts outward
		// up to 100 units.
		Vector3 from = target.position + step.normalized*rayOriginDistance;
		
		Ray ray = new Ray(from, step);
		
		Debug.DrawLine(from, from + step, Color.green);
		
		RaycastHit hit;
	
		if(Physics.Raycast(ray, out hit, 100)) {
			if(hit.collider.tag == "CameraCollision") {
				Debug.DrawLine(ray.origin, hit.point);
				
				float curr = (hit.point - ray.origin).magnitude;
				
				// Distance only shrinks here, to the hit range plus the start offset. The ease
				// toward wantedDistance grows it back when nothing blocks.
				if(curr + rayOriginDistance < distance) {
					distance = curr + rayOriginDistance;
				}
			}
		}
		
		if(rallback) {

			rotationY = Mathf.LerpAngle(rotationY, WantedRotationY, rotationDamping * Time.deltaTime);
			angle = Mathf.LerpAngle (angle, WantedAngle, rotationDamping*Time.deltaTime);
			
			if(NGMath.Equal(angle, WantedAngle, 0.1f) && NGMath.Equal(rotationY, WantedRotationY, 0.1f)) {
				rallback = false;
				print ("end rallback");
			}
		}		
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (angle, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Pitching forward downward and stepping back puts the camera above and behind the target.
		// At 45 degrees and distance 20 it sits about 14.1 up and 14.1 back.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		Vector3 look = target.transform.position;
		// The look point is raised by height plus targetHeight above the target.
		look.y = currentHeight + targetHeight;
		transform.LookAt (look);
	}
}
