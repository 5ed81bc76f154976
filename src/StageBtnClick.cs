/*
 * Controls one stage button. Lock and UnLock swap the lock sprite with the trophy and time, and
 * Show sets the trophy sprite and lap time. A click loads the stage only while the lock is
 * inactive.
 */
using UnityEngine;

public class StageBtnClick : MonoBehaviour
{
	public UISprite m_uspTrophy;
	public UILabel m_ulbStage;
	public UILabel m_ulbTime;
	public UISprite m_uspLock;

	void Start() {}	
	void Update() {}

	/// <summary>
	/// Turns the button into a "coming soon" tile by hiding every child widget but the lock, so the
	/// lock check keeps it from being played.
	/// </summary>
	public void CommingSoon()
	{
		UISprite usp = this.GetComponent<UISprite>();
		usp.spriteName = "bttn_comingSoon_001";

		m_uspTrophy.gameObject.SetActive( false );
		m_ulbStage.gameObject.SetActive( false );
		m_ulbTime.gameObject.SetActive( false );
		m_uspLock.gameObject.SetActive( true );
	}
	public void SetStage( int stage)
	{
		m_ulbStage.text = stage.ToString();
	}

	public void Show( int trophy, int lapTime )
	{
		m_uspTrophy.spriteName = "trophy_" + trophy.ToString();

		// For example, lapTime 12345 gives 2 and 345, which are shown as 02:03:45.
		int min = lapTime / 6000;
		float sec = lapTime % 6000;	
		m_ulbTime.text = min.ToString( "00:" ) + sec.ToString( "00:00" );
	}

	public void Lock()
	{
		m_uspLock.gameObject.SetActive( true );
		m_uspTrophy.gameObject.SetActive( false );
		m_ulbTime.gameObject.SetActive( false );
	}

	public void UnLock()
	{
		m_uspLock.gameObject.SetActive( false );
		m_uspTrophy.gameObject.SetActive( true );
		m_ulbTime.gameObject.SetActive( true );
	}

	void OnClick()
	{
		// Lock, and CommingSoon above, leave the lock active, and that is what blocks the click.
		if( m_uspLock.gameObject.activeSelf )
		{
			return;
		}

		// The stage number comes from this object's name, which must parse as an integer. It is
		// stored in GameController.currStage before StageManager loads the stage.
		GameController.currStage = System.Convert.ToInt32( this.name );
		StageManager.instance.LoadStage( GameController.currStage );
	}
}
