/*
 * Handles the end of a time attack stage. Success saves the current stage to PlayerPrefs and
 * GameNetwork when it is past the saved step, then moves to the next level. Fail pays the summed
 * gold prizes for all stages before the current one and shows the result.
 */
using UnityEngine;

public class TimeAttackManager : ThemeManager
{
	public override void Success()
	{
		// Save index
		if( PlayerPrefs.GetInt("TimeAttackStep") < GameController.currStage )
		{
			PlayerPrefs.SetInt( "TimeAttackStep", GameController.currStage );

			// submit to global server
			GameNetwork.SetData( SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", GameController.currStage );
		}

		GameController.instance.NextLevel();
	}

	public override void Fail ()
	{
		// Clamping to 0 means failing stage 1 pays nothing.
		int stage = Mathf.Max( 0, GameController.currStage - 1 );
		int prize = GetPrize( stage, GameController.Award.GOLD );		
		
		MainGUI.instance.SuccessTimeAttack( 0, prize );		
		GameController.instance.AddGameCoin( prize );

		GoogleAnalytics.instance.LogScreen( "TimeAttack " + stage + " - Fail" );
	}	

	public override int GetPrize( int stage, GameController.Award award )
	{		
		print( "TimeAttackManager::GetPrize" );
		
		int coin = 0;
		
		// Sums the base prize of stages 1 through stage; for example, stage 2 with Gold gives 800
		// + 800 = 1600, and stage 0 gives 0.
		for( int i = 1; i <= stage; i++ )
		{
			print( "TimeAttackManager::GetPrize " + i + ", prize = " + coin );
			coin += base.GetPrize( i, award );
		}

		return coin;
	}
}
