/*
 * Chooses records per Record.Type from inspector-set records, each holding one time per type.
 * GetSwim fills a four-slot Swim with times and record indices for one type. OldEntry tries every
 * ordering of four distinct records that have use set, prints each total, and then prints the
 * line-up with the lowest total.
 */
using UnityEngine;

public class Swim
{
	public string name;
	public int[] index = new int[4];
	/// <summary>
	/// Every slot starts at 999, so only a time below that can enter a slot.
	/// </summary>
	public float[] time = {999,999,999,999};
}

[System.Serializable]
public class Record
{
	public enum Type 
	{
		Free,
		Back,
		Breath,
		Butterfly
	}

	public string name;
	public bool use;
	public float[] times;
}

public class Relay : MonoBehaviour 
{
	public Record [] records;

	public Swim GetSwim( Record.Type t )
	{
		Swim swim = new Swim();

		for( int i = 0; i < records.Length; i++ )
		{
			// Each record's times array needs an entry for every Record.Type, or this index is out
			// of range.
			if( records[i].times[(int)t] < swim.time[0] )
			{
				swim.time[0] = records[i].times[(int)t];
				swim.index[0] = i;
			}
			else if( records[i].times[(int)t] < swim.time[1] )
			{
				swim.time[1] = records[i].times[(int)t];
				swim.index[1] = i;
			}
			else if( records[i].times[(int)t] < swim.time[2] )
			{
				swim.time[2] = records[i].times[(int)t];
				swim.index[2] = i;
			}
			else if( records[i].times[(int)t] < swim.time[3] )
			{
				swim.time[3] = records[i].times[(int)t];
				swim.index[3] = i;
			}
		}

		return swim;
	}

	void Entry()
	{			
				
	}

	/// <summary>
	/// Tries every ordered choice of four records, so n usable records give n·(n-1)·(n-2)·(n-3)
	/// printed totals; for example, four records give 24.
	/// </summary>
	void OldEntry()
	{				
		float free = 9999;
		float back = 9999;
		float breath = 9999;
		float fly = 9999;
		
		int indexFree = 0;
		int indexBack = 0;
		int indexBreath = 0;
		int indexFly = 0;
				
		// The start values of 9999 act as ceilings: if fewer than four records have use set,
		// nothing beats minTime and the final prints show 9999 with index 0.
		float minTime = 9999;
				
		for( int a = 0; a < records.Length; a++ )
		{
			Record aRecord = records[a];
			if( false == aRecord.use )
				continue;
			
			for( int b = 0; b < records.Length; b++ )
			{
				if( a == b )
					continue;
				
				Record bRecord = records[b];
				if( false == bRecord.use )
					continue;
				
				for( int c = 0; c < records.Length; c++ )
				{
					if( a == c || b == c )
						continue;
					
					Record cRecord = records[c];
					if( false == cRecord.use )
						continue;
					
					for( int d = 0; d < records.Length; d++ )
					{
						if( a == d || b == d || c == d )
							continue;
						
						Record dRecord = records[d];		
						if( false == dRecord.use )
							continue;
						
						// Record a supplies the Free time, b Back, c Breath and d Butterfly,
						// following the order of Record.Type.
						float total = aRecord.times[0] + bRecord.times[1] + cRecord.times[2] + dRecord.times[3];
							
						if( total < minTime )
						{
							minTime = total;
							
							indexFree = a;
							indexBack = b;
							indexBreath = c;
							indexFly = d;
							
							free = records[a].times[0];
							back = records[b].times[1];
							breath = records[c].times[2];
							fly = records[d].times[3];
						}		
						
						string text = string.Format( "Free : {0}({1}), Back : {2}({3}), Breath : {4}({5}), Butterfly : {6}({7}), Total = {8}",
                            aRecord.times[0], a, bRecord.times[1], b, cRecord.times[2], c, dRecord.times[3], d, total);
					
						print( text );
					}			
				}		
			}
		}
		
		print( "Free : " + free + " (" + indexFree + ")" );
		print( "Back : " + back + " (" + indexBack + ")" );
		print( "Breath : " + breath + " (" + indexBreath + ")" );
		print( "Butterfly : " + fly + " (" + indexFly + ")" );
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
}
