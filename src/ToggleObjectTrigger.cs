using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Hidden from the start. Shown only while some collider is inside the trigger.
		renderer.enabled = false;
	}
	
	void OnTriggerEnter() {
		renderer.enabled = true;
	}
	
	void OnTriggerExit() {
		renderer.enabled = false;
	}
}
