/*
 * Runs the game's menus and in-race interface as a singleton. SetPage switches among pages indexed
 * by GUIMode: it hides every page first, then toggles the ad banner whenever the change enters or
 * leaves the modes that show it. Race endings stop the timer and the car's inputs, open the result
 * popup, and for Success and Fail also request the player's rank and the top trophy value, whose
 * callbacks refresh the result board when the replies arrive. Coins, owned cars and the
 * first-launch flag are kept in PlayerPrefs, which the garage and purchase code read and write.
 * The garage car list is built the first time the garage page opens and is reused afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainGUI : MonoBehaviour
{
	/// <summary>
	/// IsNeedUpdate compares this with newVersion, the value read from config; for example, a
	/// config value of 10004 is larger, so an update is needed.
	/// </summary>
	int version = 10003;
	
	private enum GAMERESULTTYPE { NONE = 0, SUCCES, FAIL }
	
	public GameObject versionPannel;
	public GameObject exitPannel;
	public GameObject garageGUI;
	int newVersion;
	
	/// <summary>
	/// Each value is also an index into pages, so the array must follow this order. LAST marks that
	/// no page has been shown yet.
	/// </summary>
	public enum GUIMode { MAIN_MENU = 0, STAGE, GARAGE, THEME, PLAY, POPUP_SUCCESS, READY, PRACTICE, TIMEATTACK, SHOP ,LAST };
	public GUIMode guiMode = GUIMode.STAGE;
	
	/// <summary>
	/// Being static, this survives scene loads. Start switches to it when the scene opens in
	/// MAIN_MENU and then resets it to STAGE.
	/// </summary>
	static GUIMode _staticMode;
	/// <summary>
	/// Starting at LAST lets the first SetPage call run even when the requested mode equals
	/// guiMode.
	/// </summary>
	GUIMode oldMode = GUIMode.LAST;
	public GameObject[] pages;

	public GameObject m_goStageMenu;
	public GameObject m_goGamePlayGroup;
	public GameObject m_goGarage;
	public GameObject m_goLoading;
	
	public int remainTime = 0;
	public int limitSeconds = 60;
	/// <summary>
	/// Coins granted once, on the first launch only.
	/// </summary>
	const int StartCoin = 12500;
	const int countDownTick = 1000;
	
	public float distZoomIn = 15f;
    float distZoomOut = 20f;
    bool isZoomIn;
	
	const string URL_RESOURCE = "http://www.studio.example/rp3d/";
	public const string URL_FACEBOOK = "http://www.facebook.com/examplegame";
		
	int _timeAttack = 0;
	int award = 0;
	bool bNewRecord = false;
	int awardCoin = 0;
	public ResultBoard resultBoard;
	
	int life = 5;
	TouchScreenKeyboard keyboard;
	bool gearD = true;
	
	GameObject m_goGamePlay;
	public GameObject m_goGamePause;
	GameObject m_goGameSuccess;
	
	UISprite m_uspCameraZoom;
	UISprite m_uspCameraDefult;
	UILabel m_ulbGameCoin;
	UISprite[] m_uspCarLife;
	
	UILabel m_ulStageMenuCoin;
	UILabel m_ulStageMenuTrophy;
	UIGrid m_ugdStage;
	UIScrollView m_usvStage;
	UIDragScrollView m_udsvStage;
	List<StageBtnClick> m_lpStageBtn;

	public GameObject m_goReadyCount;
	public GameObject m_goMainMore;
	public UISprite m_uspMoreBG;
	public UISprite m_uspMoreBtn;
	public UISprite m_uspMoreGame1;
	public UISprite m_uspMoreGame2;
	public UISprite m_uspMoreGame3;

	UISprite 	m_uspSuccesTrophy;
	UISprite 	m_uspSuccseBestRecord;
	UILabel	m_ulbSuccesTime;	// 걸린시간		
	UILabel 	m_ulbSuccesPrize;	// 획득상금
	UILabel	m_ulbSuccesMyRanking;
	UILabel	m_ulbSuccesTrophy;
	UILabel	m_ulbSuccesWorldBest;
	
	UILabel 	m_ulbFailPrize;	// 획득상금
	UILabel	m_ulbFailMyRanking;
	UILabel	m_ulbFailTrophy;
	UILabel	m_ulbFailWorldBest;
	
	UILabel	m_ulGarageCoin;
	UILabel	m_ulGarageTrophy;
	UIGrid m_ugdGarage;
	UIScrollView m_usvGarage;
	UIDragScrollView m_udsvGarage;
	List<GarageSelect> m_lpGarage;
	
	/// <summary>
	/// These are filled by the rank callbacks. If a reply is not "y", the previous string is kept,
	/// so the board can show an older value.
	/// </summary>
	string m_sResultMyRank = string.Empty;
	string m_sResultBestCount = string.Empty;
	
	static MainGUI _mainGUI = null;
	public static MainGUI instance
	{
		get { return _mainGUI; }
	}
	
	/// <summary>
	/// The leaderboard key used by both rank requests.
	/// </summary>
	string totalTrophKey = "TotalTrophy";
	
	enum MORESTATE { UP = 0, DOWN };
	MORESTATE 	m_eMoreState;
	
	/// <summary>
	/// These are the modes that show the ad banner. MAIN_MENU is left out, so a move from MAIN_MENU
	/// to STAGE turns the banner on.
	/// </summary>
	bool IsAdMobShowMode(GUIMode mode)
	{
		return mode == GUIMode.STAGE ||
				mode == GUIMode.GARAGE ||
				mode == GUIMode.THEME ||
				mode == GUIMode.PRACTICE ||
				mode == GUIMode.TIMEATTACK ||
				mode == GUIMode.SHOP;
	}
	
	/// <summary>
	/// Used by Escape handling: MAIN_MENU plus every banner mode counts as a menu.
	/// </summary>
	bool IsMenuMode(GUIMode mode)
	{
		return mode == GUIMode.MAIN_MENU || IsAdMobShowMode(mode);
	}

	public static GUIMode staticMode
	{
		get { return _staticMode; }
		set { _staticMode = value; }
	}
	
	public int timeAttack { get { return _timeAttack; } }
	/// <summary>
	/// Returns early when the mode is unchanged, except on the first call. Example: STAGE to PLAY
	/// leaves a banner mode, so the banner is hidden. STAGE to GARAGE keeps it as it is, so no ad
	/// call is made.
	/// </summary>
	public void SetPage(GUIMode mode)
	{
		if (oldMode != GUIMode.LAST && guiMode == mode) 
			return;
		
        oldMode = guiMode;
        guiMode = mode;
		
        HidePage();
        // The page's index equals the enum value; for example, GARAGE is pages[2].
        pages[(int)mode].SetActive(true);
        
        switch (guiMode)
        {
        // ShowGarage builds the car list only when it is empty, so later visits reuse it.
        case GUIMode.GARAGE : ShowGarage(); break;
        }
        
        if (! IsAdMobShowMode(oldMode) && IsAdMobShowMode(mode))
        {
			GameController.instance.ShowAdMob(true);
        }
		else if ( IsAdMobShowMode(oldMode) && ! IsAdMobShowMode(mode))
		{
			GameController.instance.ShowAdMob(false);
		}
    }
		
	public void SetZoomOut(float dist)
	{
		distZoomOut = dist;
	}
	
	public void SetZoomIn(float dist)
	{
		distZoomIn = dist;
	}
	
	/// <summary>
	/// The camera is looked up by name on every call. isZoomIn is set even when SmoothFollow is
	/// missing, so the zoom button sprite follows it anyway.
	/// </summary>
	public void ZoomIn()
	{
		SmoothFollow smoothFollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		
        if (smoothFollow)
        {
            smoothFollow.ChangeDistance(distZoomIn);
        }
        isZoomIn = true;
	}
	
	public void ZoomOut()
	{
		SmoothFollow smoothFollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
        if (smoothFollow)
        {
            smoothFollow.ChangeDistance(distZoomOut);
        }
        
        isZoomIn = false;
	}
	
	public void SetMode(GUIMode mode)
	{
		SetPage(mode);
	}
	
	/// <summary>
	/// Because SetPage stores the current mode as oldMode, two BackMode calls in a row alternate
	/// between the same two pages.
	/// </summary>
	public void BackMode()
	{
		SetMode(oldMode);
	}
	
	/// <summary>
	/// Sets timeScale back to 1 because the pause toggle may have left it at 0. It also restores
	/// the forward gear and the zoomed-in camera.
	/// </summary>
	public void Restart()
	{
        SetMode(GUIMode.READY);
		Time.timeScale = 1f;
		ChangeGear(true);
		ZoomIn();
	}
	
	public GUIMode GetMode()
	{
		return guiMode;
	}
	
	public bool GetGear()
	{
		return gearD;
	}
	
	// at singleplay when timeattack time is over
	public void SuccessTimeAttack(int award, int coin)
	{
		
		// Unlike Success and Fail, this sends no rank requests and does not fill the result board;
		// GameGUI gets the title, step and coin directly.
		print("TIMEATTACK");
		this.Stop();
		this.SetMode(GUIMode.POPUP_SUCCESS);
		string title = "TIME OVER";
		// On time over step is one stage below the current one, on success it is the current
		// stage, so the shown stage is the last one cleared.
		int step = GameController.currStage - 1;
		// Example: with currStage 4, award 0 shows "TIME OVER" with step 3, and an award of 2
		// shows "SUCCESS" with step 4.
		if (award > 0)
		{
			title = "SUCCESS";
			step = step + 1;
		}
		GameGUI.ShowSuccessTimeAttack(title, step, coin);
		if (award == 0)
		{
			SoundManager.instance.Stop(SoundManager.Sound_Type.GameBGM);
			SoundManager.instance.Play(SoundManager.Sound_Type.Failed);
		}
		else
		{
			SoundManager.instance.Stop(SoundManager.Sound_Type.GameBGM);
			SoundManager.instance.Play(SoundManager.Sound_Type.Success);
		}
	}
	
	public void Success(int award, bool bNewRecord, int coin)
	{		
		this.Stop();
		// ShowSuccess reads these fields, so they must be set before it is called.
		this.award = award;
		this.bNewRecord = bNewRecord;
		this.awardCoin = coin;
		
		// The replies can arrive after ShowSuccess. The board is first drawn with the last known
		// rank strings, then RecvGetMyRank and RecvGetTopRank update it.
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, totalTrophKey, RecvGetMyRank);
		GameNetwork.GetDataTopRank(totalTrophKey, 1, RecvGetTopRank);
		this.SetMode(GUIMode.POPUP_SUCCESS);
		this.ShowSuccess();
	}
	
	public void ChangeLife(int life)
	{
		this.life = life;
	}
	
	public void Fail()
	{		
		this.Stop();
		// A failed race has no award, record or coin, so the board shows the fail title and the
		// fail sound plays.
		this.award = 0;
		this.bNewRecord = false;
		this.awardCoin = 0;
		// Same rank requests as Success, so a failed race also shows the current standings.
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, totalTrophKey, RecvGetMyRank);
		GameNetwork.GetDataTopRank(totalTrophKey, 1, RecvGetTopRank);
		this.SetMode(GUIMode.POPUP_SUCCESS);
		this.ShowSuccess();
	}
	
	//! /brief 리셋시 호출. 시간을 멈추고, 차를 키를 정지시킨다.
	public void Stop()
	{
		// Releases the accelerator and brake and centres the steering so no input stays applied
		// once the race ends.
		GameTime.Stop();
		Car.instance.SetAcc(false);
		Car.instance.SetBrake(false);
		Car.instance.SetSteer(0f);
	}
	
	void Awake()
	{		
		// The first instance wins. A later one only logs an error and leaves instance pointing at
		// the first.
		if( _mainGUI != null)
			Debug.LogError("MainGUI is already exist. " + name);
		else 
		{
			_mainGUI = this;
		}
	}

	void Start()
	{
		// GetInt returns 0 for a missing key, so on first launch the player gets the starting
		// coins and car 0. The flag then stops this from running again.
		if( PlayerPrefs.GetInt( "StartCoin" ) == 0 )
		{
			PlayerPrefs.SetInt("GameCoin", StartCoin);
			PlayerPrefs.SetInt( "HaveCar0", 1 );
			PlayerPrefs.SetInt( "StartCoin", 1 );
		}
		
		// Three slots for the life icons, filled by ShowGame's child search.
		m_uspCarLife = new UISprite[3];

		NGAdmob.Init();
		
		newVersion = version;
		print("Divice ID = " + SystemInfo.deviceUniqueIdentifier);
		Time.timeScale = 1f;
		// Works on the first call because oldMode is still LAST.
		SetMode(guiMode);
		
		if( guiMode == GUIMode.MAIN_MENU ) 
		{
			SetMode(staticMode);
			// Resetting it means a later scene opened in MAIN_MENU lands on STAGE unless something
			// sets staticMode again.
			staticMode = GUIMode.STAGE;
		}
		
		// Stage 0 means no race scene is loaded, so the title music and main menu widgets are set
		// up. Otherwise the pause panel starts hidden.
		if (GameController.instance.GetCurrStage() == 0)
		{
			ShowMainMenu();
            
			print("GameController.instance.GetCurrStage() = " + GameController.instance.GetCurrStage());
			
			SoundManager.instance.Play(SoundManager.Sound_Type.TitleBGM);
			SoundManager.instance.Stop(SoundManager.Sound_Type.GameBGM);
        }
        else
        {
        	m_goGamePause.SetActive(false);
        }
	}

	#region GUI Main Functions

	public void ExitAdCancel()
	{
		exitPannel.SetActive(false);
		Time.timeScale = 1f;
	}

	public void BillingSupportedEvent()
	{
		IAPManager.GetProductData();
	}	
	
	/// <summary>
	/// Start sets newVersion equal to version, so this stays false until LoadedConfig stores the
	/// config value.
	/// </summary>
	public bool IsNeedUpdate()
	{
		print("version = " + version + ", newVersion = " + newVersion);
		return version < newVersion;
	}
	
	public void LoadedConfig()
	{		
		newVersion = Config.GetInt("System", "version");
		ExitAdManager.instance.AddURL(Config.GetValue("ExitAd", "url"), Config.GetValue("ExitAd", "link"));
		ExitAdManager.instance.SetClickedCancel(ExitAdCancel);
		
		// The update panel appears only on the title screen, and only if the config has a
		// non-empty notice url and the panel is assigned.
		if (GameController.instance.GetCurrStage () == 0)
		{
			string url = Config.GetValue("Notice", "url");
			if( IsNeedUpdate() && url != null && 0 < url.Length && versionPannel != null )
				versionPannel.SetActive(true);
		}
	}
	
	public void OnClickShop()
	{
		SetMode(GUIMode.SHOP);
	}
	
	public void OnClickCancel()
	{
		BackMode();
	}
	
	public void DebugPrint(string text)
	{
	}
	#endregion
	
	void Update()
	{
		// Escape is checked before any other per-frame work; the return ends the frame's handling
		// after it.
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			if( IsMenuMode( guiMode ))
			{
				// The first press opens the exit panel with its ad. A second press while the panel
				// is still visible quits. ExitAdCancel closes the panel instead.
				if( exitPannel.activeSelf )
				{
					Application.Quit();
				}
				else
				{
					exitPannel.SetActive(true);
					ExitAdManager.instance.Show();
				}
			}
			else
			{
				// Outside the menu modes (PLAY, READY, POPUP_SUCCESS), Escape toggles the pause
				// panel.
				instance.ClickGamePlayResume();	
			}
			
			return;
		}
	}
	
	void StartCountDown(int millisecond)
	{
		// remainTime holds the countdown in milliseconds.
		remainTime = millisecond;
		GameTime.Go(0, null);
	}
	
	#region OnGUI Show Functions

	void OnGUI()
	{
		// While in PLAY, ShowGame runs on every OnGUI call, refreshing the coin label, the zoom
		// sprite and the life icons.
		if (guiMode == GUIMode.PLAY) ShowGame();
	}
	
	bool IsEnglish(char ch)
	{
		// Only ASCII letters count; accented and other characters return false.
		if( ('a' <= ch && ch <= 'z') ||
			('A' <= ch && ch <= 'Z')
			)
			return true;
		return false;
	}
	
	bool IsNumeric(char ch)
	{
		if('0' <= ch && ch <= '9')
			return true;
		return false;
	}
	
	public void ShowMainMenu()
	{
		GameObject m_goParent = null;
		m_uspMoreBG.SetAnchor ( m_goParent );
		m_uspMoreBtn.SetAnchor ( m_goParent );
		m_uspMoreGame1.SetAnchor ( m_goParent );
		m_uspMoreGame2.SetAnchor ( m_goParent );
		m_uspMoreGame3.SetAnchor ( m_goParent );
	}	
	
	void ShowGame()
	{
		// The child search runs only until the zoom sprite has been found. If either camera sprite
		// is missing, it logs and returns before the labels are used.
		if (m_uspCameraZoom == null)
		{
			// Without the includeInactive argument, only active children are searched.
			Transform[] lpTrans = gameObject.GetComponentsInChildren<Transform>();
			foreach( Transform tTrans in lpTrans)
			{
				string name = tTrans.name;
				if( name == null) continue;

				switch(name)
				{
				case "23_GamePlayCameraZoom" : //카메라 줌 버튼
					m_uspCameraZoom = tTrans.GetComponent<UISprite>();
					if( null == m_uspCameraZoom )
					{
						Debug.LogError("m_uspCameraZoom Null");
						return;
					}
					break;
				case "24_GamePlayCameraDefult" : //카메라 리셋
					m_uspCameraDefult = tTrans.GetComponent<UISprite>();
					if( null == m_uspCameraDefult )
					{
						Debug.LogError("m_uspCameraDefult Null");
						return;
					}
					break;
				case "26_GamePlayLife1" : m_uspCarLife[0] = tTrans.GetComponent<UISprite>(); break; //생명1
				case "27_GamePlayLife2" : m_uspCarLife[1] = tTrans.GetComponent<UISprite>(); break; //생명2
				case "28_GamePlayLife3" : m_uspCarLife[2] = tTrans.GetComponent<UISprite>(); break; //생명3
				
				case "25_GamePlayMoney" : m_ulbGameCoin = tTrans.GetComponent<UILabel>(); break; //게임플레이 머니
				case "CoinSilver" : Debug.LogWarning("Silver"); //실버 코인
					break;
				case "CoinGold" : 	
					Debug.LogWarning("Gold"); //골드 코인
					break;
				}
			}
		}
			
		// Coins are read from PlayerPrefs on every call, so purchases and pickups show up at once.
		m_ulbGameCoin.text = PlayerPrefs.GetInt("GameCoin").ToString();

		// The sprite shows the action the button will take: when zoomed in, it offers zoom out.
		if( isZoomIn )
		{
			m_uspCameraZoom.spriteName = "bttn_CameraZoomOut_001";
		}
		else
		{
			m_uspCameraZoom.spriteName = "bttn_CameraZoomIn_001";
		}
		
		// Example: life 2 shows icons 0 and 1 and hides icon 2. A value outside 1 to 3, such as
		// the initial 5, leaves the icons unchanged.
		if( 0 < m_uspCarLife.Length )
		{
			for( int lifeIndex=0; lifeIndex<m_uspCarLife.Length; ++lifeIndex )
			{
				if( null != m_uspCarLife[lifeIndex] )
				{
					if( life == 1 )
					{
						if( lifeIndex == 0 )		m_uspCarLife[lifeIndex].gameObject.SetActive(true);
						else						m_uspCarLife[lifeIndex].gameObject.SetActive(false);
					}
					else if( life == 2 )
					{
						if( lifeIndex == 0 || lifeIndex == 1 )	m_uspCarLife[lifeIndex].gameObject.SetActive(true);
						else									m_uspCarLife[lifeIndex].gameObject.SetActive(false);
					}
					else if( life == 3 )
					{
						if( lifeIndex == 0 || lifeIndex == 1 || lifeIndex == 2)	m_uspCarLife[lifeIndex].gameObject.SetActive(true);
						else														m_uspCarLife[lifeIndex].gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	#endregion
		
	public void ZoomMove()
	{
		Debug.LogWarning(isZoomIn);
		
        if (isZoomIn)
        {
            ZoomOut();
        }
        else if( ! isZoomIn )
        {
			ZoomIn();	
        }
	}
	
    public void ResetCamera()
    {
		Debug.LogWarning("ResetCamera()");
		
		SmoothFollow smoothFollow = (SmoothFollow)GameObject.Find("Main Camera").GetComponent (typeof(SmoothFollow));
		smoothFollow.Rallback();
    }
	
	public void ClickGamePlayResume()
	{
		print("ClickGamePlayResume m_goGamePause = " + m_goGamePause);
		
		// A timeScale of 0 freezes physics and scaled time while the pause panel is up; 1 resumes
		// them.
		if( m_goGamePause.activeSelf)
		{
			m_goGamePause.gameObject.SetActive(false);
			Time.timeScale = 1;
		}
		else 
		{
			m_goGamePause.gameObject.SetActive(true);
			Time.timeScale = 0;
		}
	}
	
	void ClickPlayMenu()
	{
		Debug.LogWarning("ClickPlayMenu()");
	}
	
	//! /brief 1, 2, 3 순으로 차고에서 보여준다.
	void ShowGarage()
	{
		// The garage is shown on every call, but the list below is created only once.
		m_goGarage.SetActive(true);
		
		if( m_lpGarage != null && 0 < m_lpGarage.Count )
			return;
		
		if( m_ugdGarage == null )
		{
			m_ugdGarage = GameObject.Find("89_GarageScrollGrid").GetComponent<UIGrid>();
		}
		
		if( m_usvGarage == null )
		{
			m_usvGarage = GameObject.Find("88_GarageScrollView").GetComponent<UIScrollView>();
		}
		
		if( m_udsvGarage == null )
		{
			m_udsvGarage = GameObject.Find("74_GarageCarBG").GetComponent<UIDragScrollView>();
		}
		
		m_lpGarage = new List<GarageSelect>();
		// The drag-scroll object serves as the template that AddChild clones under the grid. It is
		// active while the clones are made and hidden afterwards, so only the clones stay visible.
		m_udsvGarage.gameObject.SetActive(true);	
		
		int index = 0;
		// Cars whose use flag is false are skipped, so index counts list entries apart from i.
		// Example: if car 1 is unused, list entries 0 and 1 hold carIndex 0 and 2, named "1" and
		// "3".
		for( int i=0; i<GameController.instance.GetMaxCarCount(); ++i )
		{
			int carIndex = i+1;
			
			{
				CarData[] carDataList = CarDataManager.instance.carData;
				if( false == carDataList[i].use )
					continue;
			}
			
			m_lpGarage.Add( NGUITools.AddChild(m_ugdGarage.gameObject, m_udsvGarage.gameObject).GetComponent<GarageSelect>());
			m_lpGarage[index].gameObject.layer = m_usvGarage.gameObject.layer;
			m_lpGarage[index].name = carIndex.ToString();
			m_lpGarage[index].carIndex = i;
			index++;
		}
		
		RefreshGarage();
		m_udsvGarage.gameObject.SetActive(false);
	}
	
	//! /brief 저장된 내용을 바탕으로 SceneGUI의 요소들을 갱신한다.
	public void RefreshGarage()
	{
		// Does nothing until ShowGarage has built the list.
		if( m_lpGarage == null )
			return;
		
		foreach( GarageSelect gs in m_lpGarage )
		{			
			CarData[] carDataList = CarDataManager.instance.carData;
			// The image name is one-based; for example, carIndex 0 passes "Car1".
			gs.Show(carDataList[gs.carIndex].name, carDataList[gs.carIndex].price, 
						"Car" + (gs.carIndex+1), carDataList[gs.carIndex].speed, carDataList[gs.carIndex].power, carDataList[gs.carIndex].control);
			print("gs.carIndex = " + gs.carIndex + ", RP3D.GetCarIndex() = " + RP3D.GetCarIndex());
			// Highlights only the entry matching the currently chosen car.
			if( gs.carIndex == RP3D.GetCarIndex() )
				gs.ShowSelect(true);
			else
				gs.ShowSelect(false);
			
			// Owned cars are unlocked with no buy button. Others stay locked, and the buy button
			// shows whether the coins cover the price; for example, 2500 coins against a price of
			// 3000 shows the not-enough state.
			if( PlayerPrefs.GetInt("HaveCar" + gs.carIndex) == 1 )
			{
				print("have");
				gs.Lock(false);
				gs.HideBuyButton();
			}
			else
			{	
				print("not have " + carDataList[gs.carIndex].price);
				gs.Lock(true);
				bool bEnoughCoin = PlayerPrefs.GetInt("GameCoin") >= carDataList[gs.carIndex].price ;
				Log.Print("price = " + GameController.instance.GetGameCoin());
				gs.ChangeBuyButton(bEnoughCoin);
				
				gs.m_pBuyBtn.m_nCarIndex = gs.carIndex; // 현재 gs.carIndex가 0,1,2 로 들어온다.
			}
		}
	}
	
	#region OnClickedEvent
	
	void ShowMenu()
	{
		m_goStageMenu.SetActive(true);
		if( null == m_goStageMenu && null == m_goStageMenu)
		{
			Debug.LogError("m_goStageMenu : Null");
			return;
		}

		// Labels are looked up once; the coin and trophy text is refreshed on every call.
		if(m_ulStageMenuTrophy == null )
		{
			Transform[] lpTrans = m_goStageMenu.GetComponentsInChildren<Transform>();
			
			foreach( Transform tTrans in lpTrans)
			{
				string name = tTrans.name;
				if( name == null ) 
					continue;
				
				switch(name)
				{
				case "15_StageToPTRophyLabel" : m_ulStageMenuTrophy = tTrans.GetComponent<UILabel>(); break;
				case "17_StageTopGameMoneyLabel" : m_ulStageMenuCoin = tTrans.GetComponent<UILabel>(); break;
				}
			}
		}
			
		m_ulStageMenuCoin.text = PlayerPrefs.GetInt("GameCoin").ToString();
		m_ulStageMenuTrophy.text = GameController.instance.GetTotalTrophyCount().ToString();
		
		// The stage buttons are built once, then reused.
		if( m_lpStageBtn != null && 0 < m_lpStageBtn.Count ) return;

		if( m_ugdStage == null )
		{
			m_ugdStage = GameObject.Find("86_ScrollGrid").GetComponent<UIGrid>();
		}
		
		if( m_udsvStage == null )
		{
			m_usvStage = GameObject.Find("85_ScrollView").GetComponent<UIScrollView>();
		}

		if( m_udsvStage == null )
		{
			m_udsvStage = GameObject.Find("18_StageInfoBG").GetComponent<UIDragScrollView>();
		}
		
		m_lpStageBtn = new List<StageBtnClick>();
		m_udsvStage.gameObject.SetActive(true);		
		int totalStage = StageManager.instance.sceneName.Length;
		for(int i=0; i<totalStage; ++i)
		{
			m_lpStageBtn.Add( NGUITools.AddChild(m_ugdStage.gameObject, m_udsvStage.gameObject).GetComponent<StageBtnClick>());
			m_lpStageBtn[i].gameObject.layer = m_usvStage.gameObject.layer;
			m_lpStageBtn[i].name = (i+1).ToString();
			m_lpStageBtn[i].m_ulbStage.text = m_lpStageBtn[i].name;
			
			// The last scene entry is shown as coming soon instead of as a playable stage.
			if( i == totalStage - 1)
			{
				m_lpStageBtn[i].CommingSoon();
			}
			else
			{
				int stageNumber = i+1;
				// Keys carry the data-name prefix followed by the stage number; for example, stage
				// 3 reads the prefix plus "Award 3".
				int award = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() + "Award " + stageNumber));
				int lapTime = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() + "Lap Time " + stageNumber));
				m_lpStageBtn[i].m_uspTrophy.spriteName = "trophy_" + award;
				// Example: a lapTime of 7250 gives m = 1 and s = 1250.
				int m = lapTime / 6000;
				float s = (lapTime % 6000);
				m_lpStageBtn[i].m_ulbTime.text = (m.ToString("00:")) + (s.ToString("00:00"));
				// Stages up to one past the cleared stage are playable; with clearStage 2, stages
				// 1 to 3 unlock and stage 4 onward stays locked.
				if( GameController.instance.clearStage+1 < stageNumber)
				{
					m_lpStageBtn[i].Lock();
				}
				else
				{
					m_lpStageBtn[i].UnLock();
				}
			}
		}
		
		m_ugdStage.Reposition();
		m_udsvStage.gameObject.SetActive(false);
	}

	void ShowSuccess()
	{
		GameGUI.ShowSuccess();
		// The rank strings passed here are whatever the fields hold right now; the network
		// callbacks may replace them a moment later.
		resultBoard.Show(bNewRecord, award, GameTime.time, awardCoin, m_sResultMyRank, GameController.instance.GetTotalTrophyCount().ToString(), m_sResultBestCount);
		
		// An award of 0 means a failed race: the failed sound plays in place of the success sound.
		if( award == 0)
		{
			SoundManager.instance.Stop(SoundManager.Sound_Type.GameBGM);
			SoundManager.instance.Play(SoundManager.Sound_Type.Failed);
		}
		else
		{
			SoundManager.instance.Stop(SoundManager.Sound_Type.GameBGM);
			SoundManager.instance.Play(SoundManager.Sound_Type.Success);
		}
	}
	
	void ToggleGear()
	{
		ChangeGear(!gearD);
	}
	
	void ChangeGear(bool bGearD)
	{
		gearD = bGearD;
	}
	#endregion
	
	#region EtcFunction
	
	IEnumerator GoMenu()
	{
		yield return Application.LoadLevelAsync("select_level");
	}
	
	IEnumerator WaitAndStart(float waitTime)
	{
		yield return null;
	}
	//! /brief All Page를 비 활성화 시킨다.
	void HidePage()
	{
		// Null entries in pages are skipped; the named groups below are hidden without a null
		// check.
		foreach (GameObject page in pages)
		{
			if (page != null) page.SetActive(false);
		}
		
		if (versionPannel != null)
			versionPannel.SetActive(false);
		
		if (exitPannel != null)
			exitPannel.SetActive(false);
		
		m_goStageMenu.SetActive(false);
		m_goGamePlayGroup.SetActive(false);
		m_goGarage.SetActive(false);
		m_goLoading.SetActive(false);
	}
	
	void LoadGamePlayGroup()
	{
		if( m_goGamePlay == null )
		{
			// Passing true includes inactive children, and each child found is activated during
			// the scan.
			Transform[] lpTrans = m_goGamePlayGroup.GetComponentsInChildren<Transform>(true);
			
			foreach(Transform tTrans in lpTrans)
			{
				tTrans.gameObject.SetActive(true);
				switch(tTrans.name)
				{
				case "200_GamePlay":		
					m_goGamePlay = tTrans.gameObject;
					m_goGamePlay.SetActive(true);
					break;
				case "400_GameSuccess ":	
					m_goGameSuccess = tTrans.gameObject;
					
					m_goGameSuccess.SetActive(false);
					break;
				}
			}
			
			if( null == m_goGamePlay ){	Debug.LogError("m_goGamePlay Null"); }
			if( null == m_goGameSuccess ){	Debug.LogError("m_goGameSuccess Null"); }
		}
	}
	
	void HidePlayGUI()
	{
		m_goGamePlay.SetActive(false);
		m_goGameSuccess.SetActive(false);
		m_goGamePause.SetActive(false);
		m_goReadyCount.SetActive(false);
	}
		
	#endregion
	
	#region Event
		
	public void ClickedStart()
	{
		this.SetMode(GUIMode.THEME);
	}
	
	public void LoadStage()
	{
		m_goLoading.SetActive(true);
	}
	
	void ClickedFacebook()
	{
		Application.OpenURL(URL_FACEBOOK);
	}
	
	public void ClickedMore()
	{
		// Stopping the running tween lets a quick second click reverse the slide mid-move. The
		// state starts at UP (value 0), so the first click slides down to y -85 over one second.
		iTween.Stop( m_goMainMore.gameObject );
		if( MORESTATE.UP == m_eMoreState )
		{
			m_eMoreState = MORESTATE.DOWN;
			iTween.MoveTo( m_goMainMore.gameObject, iTween.Hash("islocal", true, "x", 0, "y", -85 , "z", 0, "time", 1.0f, "looptype", "none"));
		}	
		else
		{	
			m_eMoreState = MORESTATE.UP;
			iTween.MoveTo( m_goMainMore.gameObject, iTween.Hash("islocal", true, "x", 0, "y", 0 , "z", 0, "time", 1.0f, "looptype", "none"));
		}
	}
	
	void RecvGetMyRank(string result)
	{
		NGJson json = new NGJson(result);
		
		// Only a reply whose "r" field is "y" replaces the stored rank; otherwise the board gets
		// the previous string again.
		if( json.GetData(0, "r") == "y")
		{
			m_sResultMyRank = json.GetData(0, "rank");
		}
		
		resultBoard.ChangeRank(m_sResultMyRank);
	}
	
	void RecvGetTopRank(string result)
	{
		NGJson json = new NGJson(result);
		
		if( json.GetData(0, "r") == "y")
		{
			m_sResultBestCount = json.GetData(0, "value");
		}
		
		resultBoard.ChangeBestCount(m_sResultBestCount);
	}
	
	public void SelectByCarIndex(int carIndex)
	{
		// Relies on the garage list having been built by ShowGarage. Every entry other than the
		// match is unhighlighted, and only the match changes the car.
		foreach( GarageSelect gs in m_lpGarage )
		{
			print("gs.carIndex = " + gs.carIndex);
			if( gs.carIndex == carIndex )
			{
				gs.ShowSelect(true);
				RP3D.ChangeCar(carIndex);
			}
			else
			{
				gs.ShowSelect(false);
			}
		}
	}
	
	public GarageSelect GetGarageSelect(int index)
	{
		// Matches on carIndex, not list position, and returns null for a car left out of the list
		// as unused.
		foreach(GarageSelect _garageSelect in m_lpGarage)
		{
			if(_garageSelect.carIndex == index)
			{
				return _garageSelect;
			}
		}
		return null;
	}
	
	public void SendBuyCar(int nIndex)
	{
		print("SendBuyCar " + nIndex);
		
		GarageSelect garageSelect = GetGarageSelect(nIndex);
		// An index not in the garage list changes nothing.
		if(garageSelect == null) return;
        	
        	garageSelect.HideBuyButton();
            garageSelect.Lock(false);
            // Ownership is saved before the coin deduction. RefreshGarage then rechecks every
            // remaining buy button against the reduced coin total.
            PlayerPrefs.SetInt("HaveCar" + nIndex, 1);
        	
			CarData[] carDataList = CarDataManager.instance.carData;
        	int price = carDataList[garageSelect.carIndex].price;
        	GameController.instance.AddGameCoin(-price);
			RefreshGarage();
	}
	
	#endregion
}
