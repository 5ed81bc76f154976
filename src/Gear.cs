/*
 * Drives a gear toggle widget. Start finds the background sprite and the D and R indicator objects
 * by name. Each release of a press flips between drive and reverse, swaps the sprite and
 * indicators, and passes the choice to Car.instance.SetGear.
 */
using UnityEngine;

public class Gear : MonoBehaviour
{
	private UISprite m_uspBG;
	private GameObject m_goD;
	private GameObject m_goR;
	
	private string gearDname = "gear_D_001";
	private string gearRname = "gear_R_001";
	
	private bool gearD = true;	

	void Start()
	{
		if( null == m_uspBG )
		{
			m_uspBG = GameObject.Find( "31_GamePlayGearBG" ).GetComponent<UISprite>();
		}
		if( null == m_goD )
		{
			m_goD = GameObject.Find( "32_GamePlayGearD" );
		}
		if( null == m_goR )
		{
			m_goR = GameObject.Find( "33_GamePlayGearR" );
			// Reverse starts hidden to match gearD's initial value of true.
			m_goR.SetActive( false );
		}
	}

	public void ChangeGear(bool isDrive)
	{
        gearD = isDrive;
		
		if(gearD)
		{
			m_uspBG.spriteName = gearDname;
			m_goD.SetActive( true );
			m_goR.SetActive( false );
			Car.instance.SetGear( true );
		}
		else
		{
			m_uspBG.spriteName = gearRname;
			m_goD.SetActive( false );
			m_goR.SetActive( true );
			Car.instance.SetGear( false );
		}
	}
	
	void OnPress(bool isDown)
	{
		if( !isDown )
		{
			// Flipping here before ChangeGear lets ChangeGear also serve callers that set the gear
			// directly.
			gearD = !gearD;
			ChangeGear(gearD);
		}
	}

	void OnClick(){}
	void Update(){}
}
