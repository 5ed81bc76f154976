/*
 * Fills the time-attack result panel: Show sets the title, step and prize. Each enable shows the
 * locally saved best step and asks GameNetwork for this device's rank and for the top entry, whose
 * value becomes the world best.
 */
using UnityEngine;

public class TimeAttackSuccess : MonoBehaviour {
	public UILabel lbTitle, lbStep, lbPrize, lbBestStep, lbRank, lbWorldBest;
	
	public void Show(string title, int step, int prize)
	{
		lbTitle.text = title;
		lbStep.text = step.ToString();
		lbPrize.text = prize.ToString();
	}
	
	public void ClickRetry()
	{
		GameController.currStage = 0;
		GameController.instance.NextLevel();
	}
	
	void RecvGetRank(string result)
	{
		NGJson json = new NGJson(result);
		// Each reply updates its label only when its first entry has "r" set to "y".
		if( json.GetData(0, "r") == "y" )
		{
			string rank = json.GetData(0, "rank");
			lbRank.text = rank;
		}
	}
	
	void RecvGetTopRank(string result)
	{
		NGJson json = new NGJson(result);
		if( json.GetData(0, "r") == "y" )
		{
			string step = json.GetData(0, "value");
			lbWorldBest.text = step;
		}
	}

	void OnEnable ()
	{
		lbBestStep.text = PlayerPrefs.GetInt("TimeAttackStep").ToString();
		
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", this.RecvGetRank);
		GameNetwork.GetDataTopRank("TimeAttackStep", 1, this.RecvGetTopRank);
		
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
