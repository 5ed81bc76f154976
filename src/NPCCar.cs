using UnityEngine;

public class NPCCar : MonoBehaviour {
	
	public float remainTime = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs once. The animation starts the frame remainTime drops below zero.
		if(remainTime < 0) return;
		remainTime -= Time.deltaTime;
		if(remainTime < 0) animation.Play();
	}
}
