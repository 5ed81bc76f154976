/*
 * Switches the result screen between the normal and time-attack panels through static calls. The
 * first GameGUI to start becomes the shared instance, and calls made before that return without
 * effect.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {
	static GameGUI _instance;
	
	public GameObject normal;
	public GameObject timeAttack;

	public static void ShowSuccess ()
	{
		if(_instance == null) return;
			
		_instance.normal.SetActive(true);
		_instance.timeAttack.SetActive(false);
	}
	public static void ShowSuccessTimeAttack (string title, int step, int prize)
	{
		if(_instance == null) return;
		_instance.normal.SetActive(false);
		_instance.timeAttack.SetActive(true);
		
		TimeAttackSuccess tas = _instance.timeAttack.GetComponent<TimeAttackSuccess>();
		tas.Show(title, step, prize);
	}
	// Use this for initialization
	void Start () 
	{
		if(_instance == null)
			_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
