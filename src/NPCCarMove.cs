/*
 * Sends the car forward at a constant speed from its starting point. Hitting the object named
 * Target puts it back at that point with the same velocity. Hitting the one named CliusCar1
 * freezes its body.
 */
using UnityEngine;

public class NPCCarMove : MonoBehaviour {
	
	public float speed = 2.5f;
	Vector3 spawn;

	// Use this for initialization
	void Start () {
		spawn = transform.position;
		rigidbody.velocity = transform.forward * speed;
	}

	void OnCollisionEnter(Collision other) {
		if(other.gameObject.name == "Target") {
			ReStart();
		}
		
		if(other.gameObject.name == "CliusCar1") {
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
	
	void ReStart() {
		transform.position = spawn;
		rigidbody.velocity = transform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
