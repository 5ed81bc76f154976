/*
 * Base class for stage-end handling. Success and Fail do nothing here and are overridden by the
 * derived managers, and GetPrize turns a stage and an award into coins using the limitTime table.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour
{
	public int[] limitTime = { 10, 10, 10, 11, 10,
		14, 15, 17, 16, 18,
		31, 28, 17, 22, 47,
		28, 48, 39, 43, 60,
		39, 53, 63, 70, 61
	};

	public virtual void Success() {}
	public virtual void Fail() {}

	public virtual int GetPrize( int stage, GameController.Award award )
	{		
		int index = stage - 1;
		// A stage outside 1 to limitTime.Length pays 0.
		if( index < 0 || limitTime.Length <= index )
		{
			return 0;
		}
		
		int level = 1;
		int coin = 0;
		
		// For example, stage 11 has a limit of 31, so Gold pays (31 / 10 + 1) × 400 = 1600; None
		// pays 0.
		level = limitTime[index] / 10 + 1;		
		if( GameController.Award.GOLD == award )
		{
			coin = 400;
		}
		else if( GameController.Award.SILVER == award )
		{
			coin = 200;
		}
		else if( GameController.Award.BRONZE == award )
		{
			coin = 100;
		}
		
		int prize = level * coin;
		Debug.Log( "award = " + award + ", level = " + level + ", coin = " + coin );
		Debug.Log( "prize =" + prize );
		
		return prize;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}	
}
