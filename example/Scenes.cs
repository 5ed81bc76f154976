/*
 * Builds the scenes in code. Register ties the menu name to BuildMenu and every stage name to
 * BuildStage, and the engine runs the builder when that scene loads. The menu gets the controller
 * object with its managers, the config loader and the GUI in MAIN_MENU mode. Every stage scene
 * gets the GUI in READY mode plus the car, cameras, stage objects and scenery. Small helpers
 * create named objects under a parent so that scripts can find them by name or receive them
 * through fields. BuildGUI stores its MainGUI in the static gui field, and the page builders that
 * take no gui parameter read that field, so BuildGUI has to run before them.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part that the scene files would play: builds the menu scene and the stage scenes
/// with the objects that the scripts find by name or are given in their fields.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Given to the GUI root. Obj copies the parent's layer into each child, so the whole GUI tree
	/// ends up on this layer.
	/// </summary>
	public const int UILayer = 8;
	/// <summary>
	/// Holds the MainGUI of the scene built most recently. It is set at the top of BuildGUI.
	/// </summary>
	static MainGUI gui;
	/// <summary>
	/// Twenty-five names, "stage1" through "stage25".
	/// </summary>
	public static readonly string[] timeAttackScenes = Enumerable.Range(1, 25).Select(i => "stage" + i).ToArray();
	/// <summary>
	/// The range [..6] takes the first six names, "stage1" to "stage6", for the stage and practice
	/// lists.
	/// </summary>
	public static readonly string[] stageScenes = timeAttackScenes[..6];

	public static void Register()
	{
		// All stage names share one builder. What differs per stage comes from
		// GameController.currStage, which BuildWorld reads.
		Engine.Register("select_level", BuildMenu);
		foreach(string name in timeAttackScenes)
			Engine.Register(name, BuildStage);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Root objects keep the default layer; a child takes its parent's layer at creation, and
		// later layer changes are not copied down.
		if(parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		// Objects created inactive cannot be found with GameObject.Find until something activates
		// them.
		go.SetActive(active);
		return go;
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z, float yaw = 0)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		// Only yaw is set, which turns the object about the vertical axis.
		go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string spriteName = "")
	{
		UISprite sprite = Add<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// The GameObject is returned rather than the UIButton so callers can store it directly, as
	/// buyButton does.
	/// </summary>
	static GameObject Button(string name, GameObject parent, Action onClick)
	{
		UIButton button = Add<UIButton>(name, parent);
		button.onClick = onClick;
		return button.gameObject;
	}

	/// <summary>
	/// These buttons get no callback here; each one differs from the others only by its name.
	/// </summary>
	static void NguiButtons(GameObject parent, params string[] names)
	{
		foreach(string name in names)
			Add<NguiButton>(name, parent);
	}

	static void BuildMenu()
	{
		// GameController.Awake destroys this whole object when a controller already exists. On
		// later menu loads, the managers added beside it go with it.
		GameObject controller = Obj("GameController");
		controller.AddComponent<GameController>();
		controller.AddComponent<NormalManager>();
		controller.AddComponent<TimeAttackManager>();
		controller.AddComponent<StageManager>();
		controller.AddComponent<SoundManager>();
		Add<CarDataManager>("CarDataManager", null);
		// Overrides the field's default so the settings come from a local file.
		Add<Config>("Config", null).url = "file://config.txt";
		BuildGUI(MainGUI.GUIMode.MAIN_MENU);
	}

	static void BuildStage()
	{
		BuildGUI(MainGUI.GUIMode.READY);
		BuildWorld();
	}

	static void BuildGUI(MainGUI.GUIMode mode)
	{
		GameObject root = Obj("MainGUI");
		root.layer = UILayer;
		Add<Camera>("UI Camera", root);
		gui = root.AddComponent<MainGUI>();
		gui.guiMode = mode;
		// One page per GUIMode value below LAST, named after the mode and created inactive, so a
		// page is found by casting its mode to int.
		gui.pages = new GameObject[(int)MainGUI.GUIMode.LAST];
		for(int i = 0; i < gui.pages.Length; ++i)
			gui.pages[i] = Obj(((MainGUI.GUIMode)i).ToString(), root, false);
		gui.m_goStageMenu = Obj("StageMenu", root, false);
		gui.m_goGamePlayGroup = Obj("GamePlayGroup", root, false);
		gui.m_goLoading = Obj("Loading", root, false);
		gui.versionPannel = Obj("VersionPannel", root, false);
		gui.exitPannel = BuildExitPannel(root);
		Label("LogLabel", root).gameObject.AddComponent<Log>();

		BuildMainMenu(gui, gui.pages[(int)MainGUI.GUIMode.MAIN_MENU]);
		BuildTheme(gui.pages[(int)MainGUI.GUIMode.THEME]);
		BuildStageList(gui.pages[(int)MainGUI.GUIMode.STAGE]);
		BuildPracticeList(gui.pages[(int)MainGUI.GUIMode.PRACTICE]);
		BuildTimeAttack(gui.pages[(int)MainGUI.GUIMode.TIMEATTACK]);
		// The garage page fills both fields.
		gui.m_goGarage = gui.garageGUI = BuildGarage(gui.pages[(int)MainGUI.GUIMode.GARAGE]);
		BuildShop(root, gui.pages[(int)MainGUI.GUIMode.SHOP]);
		BuildPlay(gui, gui.pages[(int)MainGUI.GUIMode.PLAY]);
		BuildReady(gui, gui.pages[(int)MainGUI.GUIMode.READY]);
		// The normal and time-attack result boards both sit on the POPUP_SUCCESS page.
		BuildResult(root, gui, gui.pages[(int)MainGUI.GUIMode.POPUP_SUCCESS]);
	}

	static GameObject BuildExitPannel(GameObject root)
	{
		GameObject pannel = Obj("ExitPannel", root, false);
		ExitPannel exit = pannel.AddComponent<ExitPannel>();
		Button("ExitYes", pannel, exit.Exit);
		Button("ExitNo", pannel, exit.Hide);
		// The ad manager sits on the GUI root, not on the panel, and is pointed at the panel
		// through target.
		ExitAdManager ads = root.AddComponent<ExitAdManager>();
		ads.target = pannel;
		ads.ad = Add<ExitAd>("ExitAdBanner", pannel);
		ads.ad.gameObject.AddComponent<UITexture>();
		ads.ad.gameObject.AddComponent<UIButton>().onClick = ads.ClickedBanner;
		Button("ExitAdCancel", pannel, ads.ClickedCancel);
		Button("ExitAdQuit", pannel, ads.Exit);
		return pannel;
	}

	static void BuildMainMenu(MainGUI gui, GameObject page)
	{
		NguiButtons(page, "01_MainBG", "02_Facebook");
		gui.m_goMainMore = Obj("MainMore", page);
		gui.m_uspMoreBG = Sprite("MoreBG", gui.m_goMainMore);
		gui.m_uspMoreBtn = Sprite("05_MoreBtn", gui.m_goMainMore);
		gui.m_uspMoreBtn.gameObject.AddComponent<NguiButton>();
		gui.m_uspMoreGame1 = Sprite("MoreGame1", gui.m_goMainMore);
		gui.m_uspMoreGame2 = Sprite("MoreGame2", gui.m_goMainMore);
		gui.m_uspMoreGame3 = Sprite("MoreGame3", gui.m_goMainMore);
		foreach(UISprite game in new UISprite[] { gui.m_uspMoreGame1, gui.m_uspMoreGame2, gui.m_uspMoreGame3 })
			game.gameObject.AddComponent<URLButton>().androidURL = "http://www.studio.example/games/" + game.name;
		Button("ShopBtn", page, gui.OnClickShop);
	}

	static void BuildTheme(GameObject page)
	{
		ThemeGUI theme = page.AddComponent<ThemeGUI>();
		Button("ThemeStage", page, theme.ClickStage);
		Button("ThemeTimeAttack", page, theme.ClickTimeAttack);
		Button("ThemePractice", page, theme.ClickPractice);
		Button("ThemeBack", page, theme.Back);
	}

	static GameObject StageButtonPrefab(GameObject page)
	{
		GameObject go = Obj("StageButton", page);
		StageBtnClick button = go.AddComponent<StageBtnClick>();
		// The template is built as an active child of the page, with its stage sprite, trophy,
		// labels and lock.
		go.AddComponent<UISprite>().spriteName = "bttn_stage_001";
		button.m_uspTrophy = Sprite("Trophy", go);
		button.m_ulbStage = Label("Stage", go);
		button.m_ulbTime = Label("Time", go);
		button.m_uspLock = Sprite("Lock", go, "lock_001");
		return go;
	}

	static void BuildStageList(GameObject page)
	{
		StagePage list = page.AddComponent<StagePage>();
		list.scrollGrid = Add<UIGrid>("StageGrid", page).gameObject;
		list.stageButtonPrefab = StageButtonPrefab(page);
		// The stage and practice lists are given the same six scene names.
		list.sceneNames = stageScenes;
		NguiButtons(page, "10_StageMenuBack", "13_StageTopGarage");
	}

	static void BuildPracticeList(GameObject page)
	{
		PracticePage list = page.AddComponent<PracticePage>();
		list.scrollGrid = Add<UIGrid>("PracticeGrid", page).gameObject;
		list.stageButtonPrefab = StageButtonPrefab(page);
		list.sceneNames = stageScenes;
		// Back uses the static gui field, which BuildGUI has already set. The time attack and shop
		// pages do the same.
		Button("PracticeBack", page, gui.BackMode);
	}

	static void BuildTimeAttack(GameObject page)
	{
		TimeAttackPage timeAttack = page.AddComponent<TimeAttackPage>();
		timeAttack.sceneNames = timeAttackScenes;
		timeAttack.lbStep = Label("TimeAttackBestStep", page, "0");
		timeAttack.lbRank = Label("TimeAttackRank", page, "-");
		Button("TimeAttackStart", page, timeAttack.ClickStart);
		Button("TimeAttackBack", page, gui.BackMode);
	}

	static GameObject BuildGarage(GameObject page)
	{
		GarageGUI garage = page.AddComponent<GarageGUI>();
		garage.objs = new EnableGUI[] {
			Label("GarageCoin", page).gameObject.AddComponent<GameCoin>(),
			Label("GarageTrophy", page).gameObject.AddComponent<TotalTrophy>()
		};
		garage.carBuyPopup = Obj("CarBuyPopup", page);
		Button("CarBuyPopupClose", garage.carBuyPopup, garage.HideCarBuyPopup);
		Button("CarBuyInfo", page, garage.ShowCarBuyPopup);
		Button("GarageTheme", page, garage.ShowTheme);
		NguiButtons(page, "73_GarageOK");

		GameObject view = Add<UIScrollView>("88_GarageScrollView", page).gameObject;
		Add<UIGrid>("89_GarageScrollGrid", view);
		// The single car entry hangs under the scroll view, beside the grid rather than inside it.
		GameObject car = Add<UIDragScrollView>("74_GarageCarBG", view).gameObject;
		GarageSelect select = car.AddComponent<GarageSelect>();
		select.m_uspCar = Sprite("Car", car);
		select.m_uspSpeed = Sprite("Speed", car);
		select.m_uspBreak = Sprite("Break", car);
		select.m_uspControl = Sprite("Control", car);
		select.m_uspLock = Sprite("Lock", car, "lock_001");
		select.m_uspBuy = Sprite("Buy", car);
		select.m_ulbCarName = Label("Name", car);
		select.m_ulbCarPrice = Label("Price", car);
		select.m_uspSelect = Sprite("Select", car, "select_001");
		// The buy button is linked back to both the entry and the garage page.
		select.m_pBuyBtn = select.m_uspBuy.gameObject.AddComponent<CarBuyButton>();
		select.m_pBuyBtn.gs = select;
		select.m_pBuyBtn.gui = garage;
		return page;
	}

	static void BuildShop(GameObject root, GameObject page)
	{
		page.AddComponent<ShopPage>();
		ShopGUI shop = root.AddComponent<ShopGUI>();
		shop.noAd = Add<ShopProduct>("NoAdProduct", page);
		shop.noAd.buyButton = Button("BuyRemoveAd", shop.noAd.gameObject, shop.ClickBuyRemveAd);
		shop.noAd.lbPrice = Label("NoAdPrice", shop.noAd.gameObject, "$0.99");
		Button("Restore", page, shop.ClickRestore);
		Button("ShopBack", page, shop.ClickBack);
		Button("ShopCancel", page, gui.OnClickCancel);
	}

	static void BuildPlay(MainGUI gui, GameObject page)
	{
		NguiButtons(page, "29_GamePlayPause");
		Sprite("23_GamePlayCameraZoom", page).gameObject.AddComponent<NguiButton>();
		Sprite("24_GamePlayCameraDefult", page).gameObject.AddComponent<NguiButton>();
		Label("25_GamePlayMoney", page);
		// This creates 26_GamePlayLife1, 27_GamePlayLife2 and 28_GamePlayLife3.
		for(int i = 1; i <= 3; ++i)
			Sprite((25 + i) + "_GamePlayLife" + i, page, "heart_001");
		GameObject gear = Sprite("31_GamePlayGearBG", page, "gear_D_001").gameObject;
		gear.AddComponent<Gear>();
		Obj("32_GamePlayGearD", gear);
		Obj("33_GamePlayGearR", gear);
		Add<Acc>("Acc", page);
		Add<Brake>("Brake", page);
		Obj("Handler", page, -100, 0, 0).AddComponent<Handler>();
		BoosterGUI booster = Add<BoosterGUI>("BoosterGUI", page);
		booster.delay = Sprite("BoosterDelay", booster.gameObject);
		booster.full = Obj("BoosterFull", booster.gameObject);
		booster.gameObject.AddComponent<UIButton>().onClick = booster.ClickBosster;
		Add<ScrollButton>("ScrollButton", page);
		Label("GameTime", page).gameObject.AddComponent<GameTime>();
		Label("StageLabel", page).gameObject.AddComponent<StageLabel>();
		GameTopBar bar = Add<GameTopBar>("GameTopBar", page);
		bar.lbStage = Label("TopBarStage", bar.gameObject);
		bar.spLifeBG = Sprite("TopBarLife", bar.gameObject);
		bar.spTimeBG = Sprite("TopBarTime", bar.gameObject);
		Add<Navi>("Navi", page);
		Sprite("ReverseParking", page, "reverse_001").gameObject.AddComponent<ReverseParking>();
		Add<SoundButton>("SoundButton", page).type = SoundManager.Sound_Type.Success;
		// The pause group is parented to the GUI root rather than the play page, and it starts
		// inactive.
		gui.m_goGamePause = Obj("GamePause", gui.gameObject, false);
		NguiButtons(gui.m_goGamePause, "38_GamePausePlay", "39_GamePauseRetry", "40_GamePauseMenu");
	}

	static void BuildReady(MainGUI gui, GameObject page)
	{
		NguiButtons(page, "GamePlayReadySkip");
		CountDown countDown = page.AddComponent<CountDown>();
		// The countdown target and m_goReadyCount are one object.
		countDown.target = gui.m_goReadyCount = Obj("ReadyCount", page);
		countDown.countLabel = Label("CountLabel", countDown.target, "3");
	}

	static void BuildResult(GameObject root, MainGUI gui, GameObject page)
	{
		GameGUI game = root.AddComponent<GameGUI>();
		game.normal = Obj("ResultBoard", page);
		ResultBoard board = gui.resultBoard = game.normal.AddComponent<ResultBoard>();
		GameObject titles = Obj("Titles", game.normal);
		SuccessDisplay title = titles.AddComponent<SuccessDisplay>();
		// The titles run fail, bronze, silver, gold, the same order as the values of
		// GameController.Award.
		title.objects = new GameObject[] { Obj("TitleFail", titles), Obj("TitleBronze", titles), Obj("TitleSilver", titles), Obj("TitleGold", titles) };
		GameObject buttons = Obj("Buttons", game.normal);
		// One Display serves as both the board's button display and the title's buttons.
		board.displayButton = title.buttons = buttons.AddComponent<Display>();
		board.displayTitle = title;
		GameObject fail = Obj("FailButtons", buttons);
		GameObject success = Obj("SuccessButtons", buttons);
		// The fail group comes first and the success group second.
		board.displayButton.objects = new GameObject[] { fail, success };
		NguiButtons(fail, "58_GameFailRetry", "59_GameFailMenu");
		NguiButtons(success, "46_GameSuccessNext", "47_GameSuccessMenu");
		Button("ResultGarage", game.normal, board.ClickGarage);
		board.newRecord = Sprite("NewRecord", game.normal, "newRecord_001");
		board.trophy = Sprite("Trophy", game.normal);
		board.prizeBG = Sprite("PrizeBG", game.normal);
		board.successTime = Label("SuccessTime", game.normal);
		board.prize = Label("Prize", game.normal);
		board.rank = Label("Rank", game.normal);
		board.trophyCount = Label("TrophyCount", game.normal);
		board.bestCount = Label("BestCount", game.normal);
		board.canBuyCar = Obj("CanBuyCar", game.normal);

		// The normal board starts active and the time-attack board starts inactive.
		game.timeAttack = Obj("TimeAttackResult", page, false);
		TimeAttackSuccess result = game.timeAttack.AddComponent<TimeAttackSuccess>();
		result.lbTitle = Label("TATitle", game.timeAttack);
		result.lbStep = Label("TAStep", game.timeAttack);
		result.lbPrize = Label("TAPrize", game.timeAttack);
		result.lbBestStep = Label("TABestStep", game.timeAttack);
		result.lbRank = Label("TARank", game.timeAttack);
		result.lbWorldBest = Label("TAWorldBest", game.timeAttack);
		Button("TimeAttackRetry", game.timeAttack, result.ClickRetry);
		// GameController.instance is looked up at click time, not while the scene is built.
		Button("TimeAttackMenu", game.timeAttack, () => GameController.instance.LoadMain());
	}

	static void BuildWorld()
	{
		GameObject car = Obj("PlayerCar");
		car.AddComponent<Car>();
		BrakeLight lights = car.AddComponent<BrakeLight>();
		lights.leftLight = Obj("BrakeLightL", car);
		lights.rightLight = Obj("BrakeLightR", car);
		// The model object takes its name from RP3D.GetCarName(). Its Body collider is tagged
		// Player, and the four corner colliders on the car are tagged Parking.
		GameObject model = Obj(RP3D.GetCarName(), car);
		Add<Collider>("Body", model).tag = "Player";
		foreach(string corner in new string[] { "ParkingFL", "ParkingFR", "ParkingRL", "ParkingRR" })
			Add<Collider>(corner, car).tag = "Parking";

		// The follow camera starts 5 up and 20 behind the world origin.
		SmoothFollow follow = Obj("Main Camera", null, 0, 5, -20).AddComponent<SmoothFollow>();
		follow.gameObject.AddComponent<Camera>();
		follow.target = car.transform;
		Obj("Intro Camera").AddComponent<Camera>().gameObject.AddComponent<MovingCamera>();

		StageObjectManager stages = Add<StageObjectManager>("StageObjectManager", null);
		// One limit per stage object, five in all.
		stages.limitTimes = new int[] { 10, 10, 10, 11, 10 };
		stages.stageObjects = new GameObject[5];
		// Stage objects come in blocks of five. With currStage 7, (7 - 1) / 5 * 5 = 5, so the
		// objects are named "6" to "10". On the menu, currStage 0 gives -1 / 5 = 0 in integer
		// division, so they are named "1" to "5".
		int group = (GameController.currStage - 1) / 5 * 5;
		for(int i = 0; i < 5; ++i)
		{
			GameObject stage = stages.stageObjects[i] = Obj((group + i + 1).ToString(), stages.gameObject);
			StageData data = stage.AddComponent<StageData>();
			// Gold times run 10, 20, 30, 40, 50.
			data.goldTime = 10 * (i + 1);
			// Start points step back along z: 0, -10, -20, -30, -40.
			data.startPosition = Obj("Start", stage, 0, 0, -10 * i).transform;
			Obj("StageCamera", stage, 0, 30, -30).AddComponent<Camera>();
			Add<Rigidbody>("CoinSilver", stage);
			Add<Rigidbody>("CoinGold", stage);
		}

		ParkingTrigger parking = Add<ParkingTrigger>("ParkingTrigger", null);
		parking.parkingZone = new ParkingZoneTrigger[] {
			Obj("Zone1", parking.gameObject, 0, 0, 20).AddComponent<ParkingZoneTrigger>(),
			Obj("Zone2", parking.gameObject, 10, 0, 30).AddComponent<ParkingZoneTrigger>()
		};
		// Both zones end up inactive after their components have been added.
		foreach(ParkingZoneTrigger zone in parking.parkingZone)
			zone.gameObject.SetActive(false);
		Add<Collider>("Wall", null).gameObject.AddComponent<CollisionController>();
		BuildScenery();
	}

	/// <summary>
	/// Adds the component and a Renderer beside it on the same new object.
	/// </summary>
	static T Renders<T>(string name, GameObject parent = null) where T : Component
	{
		T component = Add<T>(name, parent);
		component.gameObject.AddComponent<Renderer>();
		return component;
	}

	static void BuildScenery()
	{
		GameObject scenery = Obj("Scenery");
		CameraAngleTrigger angle = Add<CameraAngleTrigger>("CameraAngleTrigger", scenery);
		// The two angles, 70 and 45, are kept distinct so the entry and exit settings can be told
		// apart.
		angle.inAngle = 70;
		angle.outAngle = 45;
		Add<HideTrigger>("HideTrigger", scenery).target = Obj("Tree", scenery);
		GameObject roof = Obj("Roof", scenery);
		Renders<Renderer>("RoofTiles", roof);
		Add<TriggerHide>("TriggerHide", scenery).objects = new GameObject[] { roof };
		GameObject building = Obj("Building", scenery);
		Renders<Renderer>("Windows", building);
		Add<DisableObjects>("DisableObjects", scenery).theObject = building;
		Renders<ToggleObjectTrigger>("ToggleObjectTrigger", scenery);
		Add<Animator>("Gate", scenery).gameObject.AddComponent<AnimationTrigger>();
		SoundTrigger sound = Add<SoundTrigger>("SoundTrigger", scenery);
		sound.type = SoundManager.Sound_Type.Success;
		sound.tags = new string[] { "Player" };
		EffectCollider effect = Add<EffectCollider>("EffectCollider", scenery);
		// The prefab is loaded by resource path and cast to GameObject.
		effect.effect = (GameObject)Resources.Load("Prefabs/Spark");
		effect.limitCount = 1;
		ObjectAnimation flag = Add<ObjectAnimation>("Flag", scenery);
		flag.gameObject.AddComponent<Animation>();
		flag.ani = new AnimationClip { name = "wave" };
		flag.delay = 1;
		NPCCar npcCar = Add<NPCCar>("NPCCar", scenery);
		npcCar.gameObject.AddComponent<Animation>();
		npcCar.remainTime = 2;
		GameObject npc = Obj("NPCCarMove", scenery, 20, 0, 0, 90);
		npc.AddComponent<Rigidbody>();
		npc.AddComponent<NPCCarMove>();
		Add<Collider>("Target", scenery);
		Add<Collider>("CliusCar1", scenery);
		Renders<UVAnimation>("Water", scenery).scrollSpeedX = 0.5f;
		RenderQueueController queue = Renders<RenderQueueController>("Glass", scenery);
		queue.target = roof;
		queue.order = 1;
		StageBoard board = Add<StageBoard>("StageBoard", scenery);
		// The board panel starts inactive, with its stage label inside it.
		board.target = Obj("BoardPanel", scenery, false);
		Label("Label stage", board.target);
		// The image is read from a local file.
		Renders<WebTest>("WebTest", scenery).url = "file://exitad.png";
	}
}
