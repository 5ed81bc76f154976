/*
 * Holds parallel lists of banner image URLs and click links and shows a randomly chosen pair in an
 * exit panel. Show activates the target panel and hands a random URL and its matching link to
 * ExitAd. ClickedCancel hides the panel and then runs the registered callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitAdManager : MonoBehaviour {

	static ExitAdManager _instance;
	
	public static ExitAdManager instance {
		get {
			return _instance;
		}
	}

	public GameObject target;
	public ExitAd ad;
	
	int index;
	
	public List<string> urls;
	public List<string> links;
	
	bool show;
	
	public delegate void delegateClickedCancel();
	delegateClickedCancel function;
	
	public void SetClickedCancel(delegateClickedCancel f) {
		function = f;
	}
	
	public void ClickedCancel() {
		Hide();
		if(function != null) {
			function();
		}
	}
	
	public void ClickedBanner() {
		Application.OpenURL(links[index]);
	}
	
	public void Exit() {
		print("Quit");
		Application.Quit();
	}
	
	public void Show() {
		if(show) return;
		target.SetActive(true);
		show = true;
		// Arguments are evaluated left to right, so RandomURLIndex sets index before GetLink reads
		// the link at that same index.
		if(0 < urls.Count)
			ad.Show(RandomURLIndex(), GetLink());
	}
	
	public void Hide() {
		target.SetActive(false);
		show = false;
	}
	
	public void AddURL(string url, string link) {
		urls.Add(url);
		links.Add(link);
	}
	
	public string GetLink() {
		return links[index];
	}
	
	public string RandomURLIndex() {
		
		index = Random.Range(0, urls.Count);
		
		print ("index = " + index);
		return urls[index];
	}
	
	// Use this for initialization
	void Awake () {
		_instance = this;
		// Lists set in the Inspector are replaced here, so entries must be added through AddURL
		// after Awake.
		urls = new List<string>();
		links = new List<string>();
	}
	
	void Start () {
		if(target != null) {
			Hide();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
