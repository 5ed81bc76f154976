/*
 * Fills the result panel in one Show call: the new-record badge, an award-dependent title, button
 * set, trophy sprite and lap time, the prize, rank, trophy and best-count labels, and a car hint
 * shown when coins reach CarDataManager.minPrice. ChangeRank and ChangeBestCount update their
 * labels later on their own.
 */
using UnityEngine;

public class ResultBoard : MonoBehaviour
{	
	public Display displayTitle;
	public Display displayButton;	
	public UISprite newRecord;	
	public UISprite trophy;	
	public UISprite prizeBG;
	public UILabel successTime;
	public UILabel prize;
	public UILabel rank;
	public UILabel trophyCount;
	public UILabel bestCount;
	public GameObject canBuyCar;

	public void ChangeRank( string rank )
	{
		this.rank.text = rank;
	}

	public void ChangeBestCount( string bestCount )
	{
		this.bestCount.text = bestCount;
	}

	public void Show( bool newRec, int award, int time, int prize, string rank, string trophyCount, string bestCount )
	{		
		// Record!
		if( newRec )
		{
			newRecord.gameObject.SetActive( true );
		}
		else
		{
			newRecord.gameObject.SetActive( false );
		}

		// Award 0 gets the grey background, a blank time and button set 0; any other award gets
		// red, the time and button set 1.
		if( 0 == award )
		{
			// Title
			prizeBG.spriteName = "prize_grey_001";
			successTime.text = string.Empty;
			displayButton.Show( 0 );
		}
		else
		{
			// Title
			prizeBG.spriteName = "prize_red_001";

			// Lap time
			int min = time / 6000;
			// For example, time 12345 gives min 2 and sec 345, which the two custom formats show
			// as 00:02:03:45.
			float sec = time % 6000;
			successTime.text = min.ToString( "00:00:" ) + sec.ToString( "00:00" );

			// Button!
			displayButton.Show( 1 );
		}

		displayTitle.Show( award );

		// Trophy index
		trophy.spriteName = "trophy_" + award;

		// Prize
		this.prize.text = prize.ToString();

		// rank
		this.rank.text = rank;

		// trophy count
		this.trophyCount.text = trophyCount;

		// best count
		this.bestCount.text = bestCount;

		// CanBuyCar
		if( CarDataManager.minPrice <= GameController.instance.GetGameCoin() )
		{
			canBuyCar.SetActive( true );
		}
		else
		{
			canBuyCar.SetActive( false );
		}
	}

	public void
	ClickGarage()
	{
		GameController.instance.LoadGarage( false );
	}

	void Start() {}	
	void Update() {}
}
