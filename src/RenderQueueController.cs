using UnityEngine;

public class RenderQueueController : MonoBehaviour {
	
	public GameObject target;
	public int oldRenderQueue = 0;
	public int order = 0;
	
	public void ChangeTarget(GameObject obj) {
		target = obj;
		// The queue is the target's first child renderer plus order. For example, 3000 plus 1
		// gives 3001. Without an own renderer, the child renderers take it, as in Start.
		int renderQueue = target.GetComponentInChildren<Renderer>().material.renderQueue + order;
		if(renderer) {
			renderer.material.renderQueue = renderQueue;
		} else {
			foreach(Renderer r in GetComponentsInChildren<Renderer>()) {
				r.material.renderQueue = renderQueue;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		if(target == null) {
			if(renderer) {
				oldRenderQueue = renderer.material.renderQueue;
				// Without a target, order is used as an absolute queue. The old value is kept only
				// in the single-renderer case.
				renderer.material.renderQueue = order;
			} else {
				Renderer[] renderers = GetComponentsInChildren<Renderer>();
				foreach(Renderer r in renderers) {
					r.material.renderQueue = order;
				}
			}
		} else {
			ChangeTarget(target);
		}
	}
}
