/*
 * Keeps one controller across scene loads: a later copy destroys itself, and currStage and
 * gameMode are static. After any load with a nonzero stage, StartStage resets lives, puts the car
 * at the stage start and flies the intro camera to the main camera. Go starts the timer, and
 * crashes, time-outs and clears go to NormalManager or TimeAttackManager depending on the mode.
 * Coins, clear progress and awards are kept in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Kept across scene loads: game mode, coins, saved progress, and the flow of a stage from its
/// intro flight to its result.
/// </summary>
public class GameController : MonoBehaviour {

	public enum GameMode { NORMAL, PRACTICE, TIMEATTACK };
	public enum Award { NONE, BRONZE, SILVER, GOLD };

	static GameController _instance;
	public static GameController instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// 0 means the menu. Stages count from 1, as limitTime[currStage - 1] shows.
	/// </summary>
	public static int currStage = 0;
	public static GameMode gameMode = GameMode.NORMAL;

	public int lifeCount = 3;
	public Award award = Award.NONE;
	public int clearStage = 0;

	int totalStep;
	int currStep;

	/// <summary>
	/// Indexed by (int)GameMode, so the order must match the enum. The names prefix the PlayerPrefs
	/// keys.
	/// </summary>
	ThemeData[] themes = {
		new ThemeData(0, "Normal", "stage", 25),
		new ThemeData(1, "Practice", "practice", 25),
		new ThemeData(2, "TimeAttack", "stage", 25)
	};

	void Awake()
	{
		// A menu scene loaded again brings a second controller; the first one stays.
		if(_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		currStage = 0;
		DontDestroyOnLoad(gameObject);
	}

	void OnLevelWasLoaded(int level)
	{
		// LoadMain sets currStage to 0 first, so menu loads do not start a stage.
		if(currStage != 0)
			StartStage();
	}

	void StartStage()
	{
		lifeCount = 3;
		MainGUI.instance.ChangeLife(lifeCount);
		MainGUI.instance.Restart();
		ShowAdMob(false);

		StageData stage = StageObjectManager.instance.GetStageData(currStage);
		Car.instance.transform.position = stage.startPosition.position;
		Car.instance.transform.rotation = stage.startPosition.rotation;

		GameObject mainCamera = GameObject.Find("Main Camera");
		MovingCamera intro = GameObject.Find("Intro Camera").GetComponent<MovingCamera>();
		mainCamera.camera.enabled = false;
		intro.camera.enabled = true;
		// The intro flies from the stage's parking camera to the main camera's transform, and its
		// own Skip is given as the callback.
		intro.MoveTo(stage.parkingCamera, mainCamera.transform, intro.Skip);

		SoundManager.instance.Stop(SoundManager.Sound_Type.TitleBGM);
		SoundManager.instance.Play(SoundManager.Sound_Type.GameBGM);
	}

	public void Go()
	{
		foreach(ObjectAnimation objectAnimation in FindObjectsOfType(typeof(ObjectAnimation)))
			objectAnimation.Enable(true);
		if(IsGameMode(GameMode.TIMEATTACK))
			GameTime.Go(GetThemeManager().limitTime[currStage - 1], TimeOver);
		else
			GameTime.Go();
	}

	void TimeOver()
	{
		GetThemeManager().Fail();
	}

	ThemeManager GetThemeManager()
	{
		// Practice falls through to NormalManager too.
		if(IsGameMode(GameMode.TIMEATTACK))
			return GetComponent<TimeAttackManager>();
		return GetComponent<NormalManager>();
	}

	public void Crash(int demage)
	{
		// Only a running game loses lives, so hits during the intro or on the result board do nothing.
		if(MainGUI.instance.GetMode() != MainGUI.GUIMode.PLAY)
			return;
		// With 3 lives, Crash(2) leaves 1 and another Crash(2) leaves -1, which fails the stage.
		lifeCount -= demage;
		MainGUI.instance.ChangeLife(lifeCount);
		if(lifeCount <= 0)
			GetThemeManager().Fail();
	}

	public void ClearLevel()
	{
		GetThemeManager().Success();
	}

	public void Retry()
	{
		// Reloads the same scene. currStage is unchanged, so OnLevelWasLoaded starts the stage
		// again.
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void NextLevel()
	{
		currStage++;
		StageManager.instance.LoadStage(currStage);
	}

	public void LoadMain()
	{
		currStage = 0;
		Application.LoadLevel("select_level");
	}

	public void LoadGarage(bool showInfo)
	{
		// The GUI mode and garage flag are set before the menu loads.
		MainGUI.staticMode = MainGUI.GUIMode.GARAGE;
		GarageGUI.bShowGarageInfo = showInfo;
		LoadMain();
	}

	public int GetGameCoin()
	{
		// Returns 0 when no coins have been stored yet.
		return PlayerPrefs.GetInt("GameCoin");
	}

	public void AddGameCoin(int coin)
	{
		PlayerPrefs.SetInt("GameCoin", GetGameCoin() + coin);
	}

	public void ChangeTheme(GameMode mode)
	{
		gameMode = mode;
		// Reads a key such as "NormalClearStage".
		clearStage = PlayerPrefs.GetInt(GetThemeName(mode) + "ClearStage");
	}

	public bool IsGameMode(GameMode mode)
	{
		return gameMode == mode;
	}

	public string GetThemeName(GameMode mode)
	{
		return themes[(int)mode].name;
	}

	public string GetDataName()
	{
		return GetThemeName(gameMode);
	}

	public int GetTotalTrophyCount()
	{
		int count = 0;
		foreach(ThemeData theme in themes)
		{
			for(int stage = 1; stage <= theme.maxStage; ++stage)
				count += PlayerPrefs.GetInt(theme.name + "Award " + stage);
		}
		return count;
	}

	public int GetCurrStage()
	{
		return currStage;
	}

	public int GetMaxCarCount()
	{
		return CarDataManager.instance.carData.Length;
	}

	public void SetTotalStep(int step)
	{
		totalStep = step;
	}

	public void SetCurrStep(int step)
	{
		currStep = step;
	}

	public void ShowAdMob(bool show)
	{
		NGAdmob.ShowBanner(show);
	}
}
