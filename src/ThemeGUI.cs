/*
 * Handles the theme screen's buttons; each one switches MainGUI to a single mode: main menu for
 * Back, or time attack, practice or stage.
 */
using UnityEngine;

public class ThemeGUI : MonoBehaviour 
{
	public void Back()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.MAIN_MENU);
	}
	
	public void ClickTimeAttack()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.TIMEATTACK);
	}
	
	public void ClickPractice()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.PRACTICE);
	}

	public void ClickStage()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.STAGE);
	}

	void OnEnable()
	{
		print("OnEnable");
	}

	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
