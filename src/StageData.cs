/*
 * Holds per-stage inspector settings and works out the coin prize for an award. parkingCamera
 * finds the first Camera on this object or its children on first use, caches its transform, and
 * prints the name first when none is found.
 */
using UnityEngine;

public class StageData : MonoBehaviour
{
	public int	goldTime;
	public int	silverTime;
	
	public int goldAward;
	public int silverAward;
	public int bronzAward;
	
	public Transform startPosition;	
	
	Transform _parkingCamera;
	public Transform parkingCamera
	{
		get
		{
			if( null == _parkingCamera )
			{
				if( null == GetComponentInChildren<Camera>() )
				{
					print( "name = " + name);
				}

				_parkingCamera = GetComponentInChildren<Camera>().transform;
			}
			
			return _parkingCamera;
		}
	}

	public enum Award { None, Bronze, Silver, Gold };
		
	public int GetPrize( Award award )
	{
		int level = 1;
		int coin = 0;

		// The prize is (goldTime / 10 + 1) times 400, 200 or 100 for gold, silver or bronze, and 0
		// for None; for example, goldTime 25 with Silver gives 3 × 200 = 600.
		level = goldTime / 10 + 1;		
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

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
