/*
 * On enable, sets the time-attack theme, passes the scene names to StageManager and asks
 * GameNetwork for this device's rank and saved step for "TimeAttackStep". The replies fill the
 * labels. ClickStart sets the stage to 1 and loads it.
 */
using UnityEngine;

public class TimeAttackPage : MonoBehaviour {

	public string[] sceneNames;
	public UILabel lbStep, lbRank;
	
	public void ClickStart()
	{
		GameController.currStage = 1;
		StageManager.instance.LoadStage(1);
	}
	
	void RecvGetRank(string result)
	{
		NGJson json = new NGJson(result);
		// A label changes only when the reply's first entry has "r" equal to "y"; otherwise it
		// keeps its old text.
		if( json.GetData(0, "r") == "y" )
		{
			string rank = json.GetData(0, "rank");
			lbRank.text = rank;
		}
	}
	
	void RecvGetStep(string result)
	{
		NGJson json = new NGJson(result);
		if( json.GetData(0, "r") == "y" )
		{
			string step = json.GetData(0, "value");
			lbStep.text = step;
		}
	}

	void OnEnable ()
	{
		if(GameController.instance!=null)
			GameController.instance.ChangeTheme(GameController.GameMode.TIMEATTACK);
		StageManager.instance.sceneName = sceneNames;
		
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", this.RecvGetRank);
		GameNetwork.GetData(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", this.RecvGetStep);
		
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
