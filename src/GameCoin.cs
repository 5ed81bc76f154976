/*
 * Shows GameController's coin count in this object's UILabel whenever Refresh runs, including on
 * enable, and skips it without a GameController.
 */
using UnityEngine;

public class GameCoin : EnableGUI
{
	public override void Refresh()
	{
		if(GameController.instance == null)
			return;
	
		UILabel myLabel = GetComponent<UILabel>();	
		myLabel.text = GameController.instance.GetGameCoin().ToString();
		
		print("GameCoin::Refresh "+GameController.instance.GetGameCoin());
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
