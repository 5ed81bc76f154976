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
		// Start overwrites url with the platform's link, so that is what OnClick opens.
#if UNITY_IPHONE
		url = iPhoneURL;
#else
		url = androidURL;
#endif
	}
	
	// Update is called once per frame
	void Update () {
	}
}
