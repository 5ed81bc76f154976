/*
 * Shows GameController's total trophy count in this object's UILabel whenever Refresh runs;
 * without a GameController nothing changes.
 */
using UnityEngine;

public class TotalTrophy : EnableGUI
{

	public override void Refresh()
	{
		if(GameController.instance == null)
			return;
			
		UILabel myLabel = GetComponent<UILabel>();	
		myLabel.text = GameController.instance.GetTotalTrophyCount().ToString();		
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
