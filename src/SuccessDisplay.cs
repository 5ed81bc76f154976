using UnityEngine;

public class SuccessDisplay : Display
{
	public Display buttons;
		
	/// <summary>
	/// Index 0 selects button set 0 and any other index selects set 1, matching the award rule in
	/// ResultBoard.
	/// </summary>
	public override void Show ( int index )
	{
		base.Show(index);
		
		// New record button set
		if( 0 == index )
		{
			buttons.Show( 0 );
		}
		else
		{
			buttons.Show( 1 );
		} 
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
