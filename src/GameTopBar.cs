/*
 * Each time the bar is enabled, it picks its heading and highlighted background from the game
 * mode. Time attack gets "STEP" with the time bar highlighted, and every other mode gets "STAGE"
 * with the life bar.
 */
using UnityEngine;

public class GameTopBar : MonoBehaviour {
	
	public UILabel lbStage;
	public UISprite spLifeBG;
	public UISprite spTimeBG;
	
	public void ChangeNormalMode()
	{
		lbStage.text = "STAGE";
		spLifeBG.spriteName = "heartBar_yellow_001";
		spTimeBG.spriteName = "heartBar_grey_001";
	}
	
	public void ChangeTimeAttackMode()
	{
		lbStage.text = "STEP";
		spLifeBG.spriteName = "heartBar_grey_001";
		spTimeBG.spriteName = "heartBar_yellow_001";
	}

	void OnEnable () {
		if(GameController.instance.IsGameMode(GameController.GameMode.TIMEATTACK))
			ChangeTimeAttackMode();
		else
			ChangeNormalMode();
	}
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
