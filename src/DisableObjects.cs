/*
 * Hides every renderer under theObject while something is inside this trigger and shows them again
 * on exit, using the list collected once in Start.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
	public GameObject theObject;
	
	Renderer[] renders;
	
	void Start ()
	{
		Component[] findRenderers = theObject.transform.GetComponentsInChildren (typeof(Renderer));
		renders = new Renderer[findRenderers.Length];
		
		for(int i=0;i<findRenderers.Length;++i)
		{
			renders[i] = findRenderers[i] as Renderer;
		}
		
		if(renders == null)
		{							
			renders = new Renderer[0];
		}
		
	}
	
	void OnTriggerEnter ()
	{
		foreach(Renderer render in renders)
		{
			render.enabled = false;
		}
	}
	void OnTriggerExit ()
	{
		foreach(Renderer render in renders)
		{
			render.enabled = true;
		}
	}
}
