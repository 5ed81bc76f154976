/*
 * Handles the end of a normal stage. Success grades the remaining lives into an award (3 gives
 * gold, 2 silver, anything else bronze). It keeps the lowest lap time and highest award per stage
 * and the furthest cleared stage in PlayerPrefs, sends the total trophy count to GameNetwork, pays
 * the stage prize and shows the success dialog. Fail shows the fail dialog and logs the screen.
 */
using UnityEngine;

public class NormalManager : ThemeManager
{	
	public override void Success()
	{
		GameController gc = GameController.instance;

		if( 3 == gc.lifeCount )
		{
			gc.award = GameController.Award.GOLD;
		}
		else if( 2 == gc.lifeCount )
		{
			gc.award = GameController.Award.SILVER;
		}
		else
		{
			gc.award = GameController.Award.BRONZE;
		}

		// Save Lap time
		int saveClearTime = PlayerPrefs.GetInt( string.Format( gc.GetDataName() + "Lap Time " + GameController.currStage ) );
		bool isNew = false;
		print( "ClearLevel : Lap time = " + saveClearTime + ", gameTime = " + GameTime.time );
		print( string.Format( gc.GetDataName() + "Lap Time " + GameController.currStage ) );		
		
		// A stored 0 means no time has been saved yet, so the first clear always counts as new;
		// for example, stored 0 with time 4200 saves 4200, and a later 3900 replaces it.
		if( 0 == saveClearTime
			|| GameTime.time < saveClearTime )
		{
			isNew = true;
			PlayerPrefs.SetInt( string.Format( gc.GetDataName() + "Lap Time " + GameController.currStage ), GameTime.time );
		}

		// 새로운 기록이면 저장.
		if( PlayerPrefs.GetInt( gc.GetDataName() + "Award " + GameController.currStage ) < (int)gc.award )
		{
			PlayerPrefs.SetInt( gc.GetDataName() + "Award " + GameController.currStage, (int)gc.award );
			print( "New award = " + GameController.instance.award );
		}

		// Save Clear Stage
		if( gc.clearStage < GameController.currStage )
		{
			gc.clearStage = GameController.currStage;
			PlayerPrefs.SetInt( gc.GetThemeName(GameController.gameMode) + "ClearStage", gc.clearStage );
		}

		// Submit to global server
		GameNetwork.SetData( SystemInfo.deviceUniqueIdentifier, "TotalTrophy", gc.GetTotalTrophyCount() );

		// Add game coin
		int prize = GetPrize( GameController.currStage, GameController.instance.award );		
		gc.AddGameCoin( prize );
		
		// show success dialog
		MainGUI.instance.Success( (int)GameController.instance.award, isNew, prize );
	}
	
	public override void Fail ()
	{
		MainGUI.instance.Fail();

		GoogleAnalytics.instance.LogScreen( Application.loadedLevelName + " - Fail" );
	}
}
