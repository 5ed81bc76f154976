/*
 * Routes UI presses to game actions by the name of the GameObject this script sits on. A
 * press-down looks up the name in a switch and calls MainGUI or GameController. Releases and
 * unknown names do nothing, so renaming an object in the scene silently unbinds its action.
 */
using UnityEngine;
using System.Collections.Generic;

public class NguiButton : MonoBehaviour {

	static Dictionary<string, int> db;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void OnPress(bool bFlag)
	{
		Debug.Log("OnPress       : " + gameObject.name + ", Flag : " + bFlag);
		// The flag is true on press-down and false on release.
		if( bFlag)
			ButtonType( gameObject.name, CLICKTYPE.PRESSTRUE);
		else
			ButtonType( gameObject.name, CLICKTYPE.PRESSFALSE);
	}

	void ButtonType(string sName, CLICKTYPE eType = CLICKTYPE.PRESSTRUE)
	{
		// Actions fire on press down, never on release.
		if(eType == CLICKTYPE.PRESSTRUE)
		{
			switch(sName)
			{

				case "02_Facebook":
					Application.OpenURL("http://www.facebook.com/examplegamepage");
					break;

				case "01_MainBG":
					MainGUI.instance.ClickedStart();
					break;
				case "05_MoreBtn":
					MainGUI.instance.ClickedMore();
					break;

				case "10_StageMenuBack":
					MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
					break;

				case "13_StageTopGarage":
					MainGUI.instance.SetMode(MainGUI.GUIMode.GARAGE);
					break;

				// This name only logs a message.
				case "GamePlayReadySkip":
					MonoBehaviour.print("Click skip");
					break;

				case "23_GamePlayCameraZoom":
					MainGUI.instance.ZoomMove();
					break;
				case "24_GamePlayCameraDefult":
					MainGUI.instance.ResetCamera();
					break;
					
				// Several buttons share one action by listing their names as stacked cases.
				case "29_GamePlayPause":
				case "38_GamePausePlay":
					MainGUI.instance.ClickGamePlayResume();
					break;
				
				case "39_GamePauseRetry":
				case "58_GameFailRetry":
					GameController.instance.Retry();
					break;

				case "46_GameSuccessNext":
					GameController.instance.NextLevel();
					break;

				case "47_GameSuccessMenu":
				case "59_GameFailMenu":
				case "40_GamePauseMenu":
					GameController.instance.LoadMain();
					break;

				case "73_GarageOK":
					MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
					break;
			}
		}
	}

	private enum CLICKTYPE
	{
		PRESSTRUE,
		PRESSFALSE,
		CLICK
	}

}
