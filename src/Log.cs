using UnityEngine;

public class Log : MonoBehaviour {

	static Log _instance;
	public static Log instance
	{
		get { return _instance; }
	}
	
	public static void Print(string s)
	{
		if(instance == null)
			return;
		
		UILabel uiLabel = _instance.GetComponent<UILabel>();
		
		// Each call appends a line and earlier lines are kept. Calls before Start registers the
		// instance are dropped.
		uiLabel.text = uiLabel.text + s +"\n";	
	}
	// Use this for initialization
	void Start () {
		
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
