/*
 * Downloads the image at url on start and puts it on this object's material as its main texture.
 */
using UnityEngine;
using System.Collections;

public class WebTest : MonoBehaviour {
	
	public string url;

	// Use this for initialization
	void Start () {
		print("WebTest");
		StartCoroutine(Test());
	}
	
	IEnumerator Test() {
		
		WWW www = new WWW(url);
		
		yield return www;
		
		renderer.material.mainTexture = www.texture;
	}
}
