using UnityEngine;

public class URLButton : MonoBehaviour 
{
	public string url;
	public string iPhoneURL;
	public string androidURL;
	
	void OnClick()
	{
		Application.OpenURL(url);
	}
	
	// Use this for initialization
	void Start () {
		// Start overwrites url with androidURL, so that is what OnClick opens.
		url = androidURL;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
