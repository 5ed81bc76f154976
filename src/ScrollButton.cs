using UnityEngine;

public class ScrollButton : MonoBehaviour 
{
	bool bStart;
	
	void OnDrag(Vector2 delta) {
		// Expects an object named "Main Camera" carrying SmoothFollow; it is looked up on every
		// drag.
		SmoothFollow smoothfollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		if( smoothfollow == null ) return;
		
		smoothfollow.DragDelta(delta);
	}
		
	void OnPress(bool isDown)
	{
		SmoothFollow smoothfollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		if( smoothfollow == null ) return;

		if(isDown && bStart)
		{
			smoothfollow.Drag(Vector2.zero);			
		}
	}
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
