/*
 * Runs a countdown on a shared panel. Go shows the panel, sets count to 3 and starts Tick, which
 * waits a second, decrements, updates the label and reschedules itself.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

	static CountDown _instance;
	public GameObject target;
	public UILabel countLabel;

	static int count = 0;

	public static void Show (bool show = true)
	{
		_instance.target.SetActive(show);
	}
	public static void Go ()
	{
		Show();
		count = 3;
		_instance.StartCoroutine(_instance.Tick());
	}

	IEnumerator Tick()
	{
		yield return new WaitForSeconds(1);
		count--;
		
		// At zero no further Tick starts; the GUI switches to play mode and the game begins.
		if(count == 0)
		{
			MainGUI.instance.SetMode(MainGUI.GUIMode.PLAY);
			GameController.instance.Go();
		}else
		{
			countLabel.text = count.ToString();
			StartCoroutine(Tick());
		}
	}
	
	void Awake ()
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start () {
		Show(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
