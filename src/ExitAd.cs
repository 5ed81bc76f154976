/*
 * Shows a downloaded banner image in a UITexture and opens a stored link when clicked. Show hides
 * the texture, then a coroutine fetches the image and reveals it only if the download had no
 * error.
 */
using UnityEngine;
using System.Collections;


public class ExitAd : MonoBehaviour {

	public string link;

	public ExitAd() {
		
	}
	
	public void Clicked() {
		
		print("Clicked");
		// Opens whatever link the most recent Show call stored.
		Application.OpenURL(link);
	}
	
	public void Show(string url, string link) {
		
		this.link = link;
		
		UITexture texture = GetComponent<UITexture>();
		texture.enabled = false;
		
		print("url = " + url);
		StartCoroutine(DownloadAd(url));
	}
	
	IEnumerator DownloadAd(string url) {
		
		WWW www = new WWW(url);
		
		yield return www;
		
		if(www.error == null) {
			UITexture texture = gameObject.GetComponent<UITexture>();
			texture.mainTexture = www.texture;
			texture.enabled = true;
		} else {
			print("DownloadAd : " + www.error);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
