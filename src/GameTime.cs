using UnityEngine;

public class GameTime : MonoBehaviour {
	static GameTime _instance;
	
	/// <summary>
	/// _time and timer are in milliseconds while time is in hundredths: 12345 ms reads as 1234.
	/// </summary>
	static int _time = 0;
	public static int time
	{
		get{
			if(reverse)
				return Mathf.Max(0, timer-_time)/10;
			return _time/10;
		}
	}
	
	static int timer = 0;
	public static bool reverse = false;
	public delegate void BoolDelegate();
	
	public BoolDelegate function;
	
	static bool isStop = false;
	
	public static void Go(int s = 0, BoolDelegate f = null)
	{
		print("Go "+s);
		isStop = false;
		_time = 0;
		// Go(30) counts down from 30000 ms; Go() with no seconds counts up.
		timer = s*1000;
		_instance.function = f;
		
		if(0 < timer)
			reverse = true;
		else
			reverse = false;
	}
	public static void Stop()
	{
		isStop = true;
	}
	void OnDestroy()
	{
		if(_instance == this)
			_instance = null;
	}	
	void Awake()
	{
		if(_instance == null)
			_instance = this;
	}	

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isStop) return;
		
		if(_instance == this)
		{
			_time+= (int)(Time.deltaTime*1000);
		}

		UILabel uiLabel = GetComponent<UILabel>();
		// time 7250 gives min 1 and sec 1250, shown as "00:01:12:50".
		int min = time/6000;
		float sec = time%6000;
		uiLabel.text = min.ToString("00:00:")+sec.ToString("00:00");
		// A countdown reaching zero stops the clock and calls function once, when one is set.
		if(reverse && time == 0)
		{
			isStop = true;
			if(function != null) function();
		}
	}
}
