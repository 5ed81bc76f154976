using UnityEngine;

public class ObjectAnimation : MonoBehaviour {
	
	public AnimationClip ani;
	public float delay = 0;
	
	private bool enable = false;
	
	public void Enable(bool enable) {
		this.enable = enable;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!enable) return;
		
		// The delay counts down only while enabled. The clip plays once when it drops below zero.
		if(0 <= delay) {
			// 준비가 끝난 상태이므로 카운트를 세고 있다.(초)
			delay -= Time.deltaTime;
		
			if(delay < 0) {
				animation.Play(ani.name);
			}
		}
	}
}
