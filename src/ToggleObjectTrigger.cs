/*
 * Shows its renderer while at least one collider overlaps the trigger. Counting enters and exits
 * keeps overlapping colliders from hiding it early.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

	int count = 0;

	// Use this for initialization
	void Awake () {
		renderer.enabled = false;
	}
	
	void OnTriggerEnter() {
		++count;
		renderer.enabled = true;
	}
	
	void OnTriggerExit() {
		renderer.enabled = 0 < --count;
	}
}
