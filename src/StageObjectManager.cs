/*
 * Manages a scene's stage objects through a single instance set in Awake. Start attaches coin
 * scoring to the common coin object and every stage object, then leaves active only the one whose
 * name matches the current stage. GetStageData maps a stage number onto five slots, and GetPrize
 * scales an award by that stage's limit time.
 */
using UnityEngine;

public class StageObjectManager : MonoBehaviour 
{		
	public enum Award { None, Bronze, Silver, Gold };

	public static StageObjectManager instance
	{
		get { return _instance; }
	}	
	
	static StageObjectManager _instance;

	public GameObject commonCoin;
	
	public int[] limitTimes;
	
	public GameObject[] stageObjects;
	
	public int GetPrize( int stage, Award award )
	{		
		int index = stage - 1;
		int level = 1;
		int coin = 0;
		
		// For example, limitTimes[0] = 25 with Gold gives 3 × 400 = 1200; stage must be from 1 to
		// limitTimes.Length.
		level = limitTimes[index] / 10 + 1;		
		if( Award.Gold == award )
		{
			coin = 400;
		}
		else if( Award.Silver == award )
		{
			coin = 200;
		}
		else if( Award.Bronze == award )
		{
			coin = 100;
		}
		
		int prize = level * coin;
		print( "award = " + award + ", level = " + level + ", coin = " + coin );
		print( "prize =" + prize );
		
		return prize;
	}

	// getstagedata
	public StageData GetStageData( int stage )
	{
		// Stages cycle through five slots: stage 1 maps to index 0, 7 to 1, and 10 to 4, because a
		// remainder of 0 becomes -1 and is then mapped to 4.
		int index = stage%5;
		index -= 1;
		if( index == -1 )
			index = 4;

		if( stageObjects.Length <= index )
			return null;

		return stageObjects[index].GetComponent<StageData>();
	}

	void SetCoin( GameObject go )
	{
		if( null == go )		
			return;

		// Passing true includes inactive children, so coins in hidden stages are set up too;
		// objects that already have CoinCollision are skipped, so a repeat call adds nothing.
		Rigidbody[] rbs = go.GetComponentsInChildren<Rigidbody>(true);
		foreach( Rigidbody rb in rbs )
		{
			if( null != rb.gameObject.GetComponent<CoinCollision>() )
			{
				continue;
			}

			switch( rb.gameObject.name )
			{
			case "CoinSilver":
				rb.gameObject.AddComponent<CoinCollision>();
				rb.gameObject.GetComponent<CoinCollision>().m_nValue = 5;
				break;
			case "CoinGold":
				rb.gameObject.AddComponent<CoinCollision>();
				rb.gameObject.GetComponent<CoinCollision>().m_nValue = 10;
				break;
			}
		}
	}

	void HideAll()
	{		
		foreach( GameObject go in stageObjects )
		{
			if( null == go )
			{
				Debug.LogError( "obj is null." );
			}
			else
			{
				go.SetActive( false );
			}
		}
	}

	void Awake()
	{
		if( null != _instance)
		{
			Debug.LogError( "StageObjectManager is already exist." );
		}
		
		_instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		SetCoin( commonCoin );

		HideAll();
		
		foreach( GameObject go in stageObjects )
		{
			if( null == go )
			{
				Debug.LogError( "obj is null." );
			}
			else
			{
				// The name of every stage object must parse as an integer, or int.Parse throws.
				if( GameController.instance.GetCurrStage() == int.Parse( go.name ) )
				{
					go.SetActive( true );
				}
				
				SetCoin( go );
			}
		}		
	}

	// Update is called once per frame
	void Update () {
	
	}	
}
