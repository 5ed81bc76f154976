/*
 * Hides every renderer under the listed objects while a collider tagged Player is inside this
 * trigger, and shows them again when it leaves. Null entries are skipped.
 */
using UnityEngine;

public class TriggerHide : MonoBehaviour {
	
	public bool bShow;
	
	public GameObject[] objects;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.tag != "Player") return;
		
		foreach(GameObject obj in objects) {
			if(obj != null) {
				Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in renderers) {
					renderer.enabled = false;
				}
			}
		}
	}

	void OnTriggerExit(Collider other) {
		
		if(other.tag != "Player") return;
		
		foreach(GameObject obj in objects) {
			
			if(obj != null) {
				
				// Exit turns every renderer on, including any that were off before the enter.
				Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in renderers) {
					renderer.enabled = true;
				}
			}
		}
	}
}
