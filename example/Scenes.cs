// The host's scenes: Unity's part, built in code. Each builder makes every object the game's scripts
// find by name or tag and sets every public field they read, as the inspector would. The art is blank:
// GUITextures are plain rects, placed so that the buttons on screen at one time do not overlap. A
// GUITexture's position is a fraction of the screen; its inset is in the 1024 x 768 design pixels that
// GUIUtils.FindAndFit scales.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders for the three scenes and the seven hero-car prefabs, registered with the host by
/// Register, which Commands.Start calls before loading the first scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The scene names must match those that Application.LoadLevel and Loading.levelName ask for;
	/// the prefabs are named HeroCar0 to HeroCar6.
	/// </summary>
	public static void Register()
	{
		Host.Scene("Menu", Menu);
		Host.Scene("loading", LoadingScene);
		Host.Scene("MainGame", MainGame);
		for (int n = 0; n <= 6; n++)
		{
			// The copy is needed because a for loop's variable is shared by all its iterations:
			// capturing n itself would make every builder see 7.
			int car = n;
			Host.Prefab("HeroCar" + car, () => HeroCar(car));
		}
	}

	/// <summary>
	/// x and y are world units for scene objects but screen fractions for a GUITexture, whose
	/// screen rect reads only the position's x and y.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Made inactive, so its scripts get no Awake until something activates it.
	/// </summary>
	static GameObject Hidden(string name, Transform parent = null)
	{
		var go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static GUITexture Gui(string name, float x, float y, float w, float h, Transform parent = null)
	{
		// The inset starts at 0, 0, so the rect's lower-left corner sits exactly at the screen
		// fraction, with w and h in design pixels until GUIUtils.FindAndFit scales them; e.g.
		// Gui("play_gui", 0.8f, 0, 120, 60) starts at x 819.2 on a 1024-wide screen.
		var gui = Obj(name, parent, x, y).AddComponent<GUITexture>();
		gui.pixelInset = new Rect(0, 0, w, h);
		return gui;
	}

	static GUIText Text(string name, float x, float y, Transform parent = null, string text = "")
	{
		var t = Obj(name, parent, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Clips carry only a name; they hold no sound data.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Sound(string name)
	{
		var go = Obj(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// yaw is in degrees about the y axis; pitch and roll stay 0.
	/// </summary>
	static Transform Point(string name, float x, float y, float z, float yaw = 0)
	{
		var t = Obj(name, null, x, y, z).transform;
		t.rotation = Quaternion.Euler(0, yaw, 0);
		return t;
	}

	static void Menu()
	{
		// HighwayMenu sits on the camera, and its fields get the points, props and clips the
		// inspector would set.
		var camera = Obj("Main Camera", null, 0, 2, -10);
		camera.AddComponent<Camera>();
		var menu = camera.AddComponent<HighwayMenu>();
		menu.cam1a = Point("cam1a", 0, 2, -10);
		menu.cam2a = Point("cam2a", 6, 3, -8, -30);
		menu.cam3a = Point("cam3a", 0, 1.5f, -6);
		menu.cam4a = Point("cam4a", 0, 2, -7);
		menu.cam6a = Point("cam6a", 12, 2, -7, 20);
		menu.dummypos1 = Point("dummypos1", -10, 0, 0);
		menu.dummypos2 = Point("dummypos2", 10, 0, 0);
		menu.dummypos3 = Point("dummypos3", 0, 0, 0);
		// Seven police cars, PoliceCar0 to PoliceCar6, all at x 10.
		menu.PoliceCars = Enumerable.Range(0, 7).Select(n => Obj("PoliceCar" + n, null, 10)).ToArray();
		menu.bribeviaLogo = Obj("bribeviaLogo");
		menu.highwaytitle = Obj("highwaytitle");
		menu.SecondCamera = Obj("SecondCamera");
		menu.singleShotSound = Sound("singleShotSound");
		menu.CarSwap = Clip("CarSwap");
		menu.sirenSingle = Clip("sirenSingle");
		menu.carbuyorplay = Clip("carbuyorplay");
		menu.moregamesgui = Obj("moregamesgui", null, 0.3f, -5);
		// gameConfigs gets an object of its own, as it does again in MainGame.
		Obj("gameConfigs").AddComponent<gameConfigs>();
		menu.taptocontinue = Text("taptocontinue", 0.4f, 0.1f, null, "Tap to continue");
		menu.AvailableMoney_txt = Text("AvailableMoney_txt", 0.78f, 0.92f);
		menu.carCost_txt = Text("carCost_txt", 0.47f, 0.1f);
		// Starts disabled, like costbox_gui and buyCar_gui below.
		menu.carCost_txt.enabled = false;

		// These menu textures are held by no field; each is reached by its name.
		Gui("Gametitle", 0, 0.85f, 400, 80);
		Gui("upgrade_btn", 0.02f, 0.72f, 160, 50);
		// Exactly the same rect as upgrade_btn.
		Gui("rolloverupgrade_btn", 0.02f, 0.72f, 160, 50);
		Gui("settings_btn", 0.32f, 0, 120, 60);
		Gui("rolloversettings_btn", 0.32f, 0.72f, 120, 50);
		Gui("availablemoney_gui", 0.75f, 0.9f, 200, 50);
		Gui("costbox_gui", 0.45f, 0, 120, 60).enabled = false;
		Gui("prevarrow", 0, 0.5f, 80, 80);
		Gui("nextarrow", 0, 0.5f, 80, 80);
		Gui("Achiev_gui", 0.02f, 0, 120, 60);
		Gui("leader_gui", 0.17f, 0, 120, 60);
		Gui("buyCar_gui", 0.62f, 0, 120, 60).enabled = false;
		Gui("play_gui", 0.8f, 0, 120, 60);
		Gui("UnlockAllVehicles", 0.4f, 0.72f, 200, 50);
		Gui("FConnect", 0.62f, 0.18f, 120, 60);
		Gui("freecoins_gui", 0.72f, 0.78f, 120, 50);
		Gui("buycoins_gui", 0.86f, 0.78f, 120, 50);
		Gui("timuzsetting_gui", 0.3f, 0.6f, 150, 60);
		Gui("soundGui", 0.55f, 0.6f, 150, 60);
		// Covers the whole 1024 x 768 design screen.
		Gui("transperent_gui", 0, 0, 1024, 768);
		Gui("like_free", 0.2f, 0.35f, 200, 100);
		Gui("share_free", 0.4f, 0.35f, 200, 100);
		Gui("download_free", 0.6f, 0.35f, 200, 100);
		Gui("home_gui", 0.45f, 0.2f, 100, 60);
		// Five packs spaced 0.17 of the screen apart, at x 0.1, 0.27, 0.44, 0.61 and 0.78. Each is
		// 150 design pixels wide, about 0.15 of a 1024 screen, so they do not touch. check_ok_p1
		// to check_ok_p5 sit on the lower-left corner of the pack of the same order.
		string[] packs = { "minipack", "superpack", "ultrapack", "hugepack", "noads" };
		for (int i = 0; i < packs.Length; i++)
		{
			Gui(packs[i], 0.1f + 0.17f * i, 0.35f, 150, 100);
			Gui("check_ok_p" + (i + 1), 0.1f + 0.17f * i, 0.35f, 40, 40);
		}
		// The like, share and download check marks sit on the lower-left corners of like_free,
		// share_free and download_free.
		Gui("check_ok_like", 0.2f, 0.35f, 40, 40);
		Gui("check_ok_share", 0.4f, 0.35f, 40, 40);
		Gui("check_ok_download", 0.6f, 0.35f, 40, 40);
	}

	static void LoadingScene()
	{
		// The loading scene holds nothing but the Loading script, which loads Loading.levelName a
		// frame after it starts.
		Obj("Loading").AddComponent<Loading>();
	}

	static void MainGame()
	{
		// The camera starts at (-12, 3, 0), the same place as wp3 and camreff, so the intro ride
		// ends where it began.
		var camera = Obj("Main Camera", null, -12, 3, 0);
		camera.AddComponent<AudioSource>();
		var follow = camera.AddComponent<camfollow>();
		// wpobstacle starts disabled, so the ride does not run at load; its route is wp1, wp2,
		// then back to the start facing 89 degrees.
		var ride = camera.AddComponent<wpobstacle>();
		ride.enabled = false;
		ride.waypoints = new[] { Point("wp1", 10, 8, -20), Point("wp2", 30, 5, 15), Point("wp3", -12, 3, 0, 89) };
		var camreff = Point("camreff", -12, 3, 0, 89);
		// Only camreff gets a pitch, of 1.5 degrees, on top of the yaw Point gives.
		camreff.rotation = Quaternion.Euler(1.5f, 89, 0);
		follow.PlayerPosition = Point("PlayerPosition", 0, 0, 0);
		follow.myStyle = new GUIStyle();
		follow.aireffect = Obj("aireffect");
		Obj("gameConfigs").AddComponent<gameConfigs>();

		var paths = Obj("AllPaths").AddComponent<AllPaths>();
		// Awake still runs at load, so AllPaths.mee is set, but the frame loop skips Start while
		// the script is disabled; the first mission begins only when Start is called directly.
		paths.enabled = false;
		paths.soundHolder1 = Sound("soundHolder1");
		paths.soundHolder2 = Sound("soundHolder2");
		paths.smallhitting = Clip("smallhitting");
		paths.bighitting = Clip("bighitting");
		paths.levelup = Clip("levelup");
		paths.carenginestart = Clip("carenginestart");
		paths.sierene = Clip("sierene");
		// Five of each, so every rrc from 0 to 4 indexes a thief, his police car and his booster
		// alike.
		paths.Thiefs_go = Enumerable.Range(0, 5).Select(Theif).ToArray();
		paths.policentheif_go = Enumerable.Range(0, 5).Select(n => Hidden("policentheif" + n)).ToArray();
		paths.theifbooster_go = Enumerable.Range(0, 5).Select(n => Hidden("theifbooster" + n)).ToArray();
		paths.sppedtext = Text("sppedtext", 0.02f, 0.2f);
		paths.oboxx = Text("oboxx", 0.72f, 0.93f);
		paths.oboxx2 = Text("oboxx2", 0.32f, 0.93f);

		var traffic = Obj("Traffic").AddComponent<enemycars>();
		// Six cars against enemycars' three lanes: car k always comes in lane k mod 3, since the
		// turn counter goes up by one per car and 6 is a multiple of 3. For example, enemycar4
		// always takes lane 1, at z 0.
		traffic.cars = Enumerable.Range(0, 6).Select(TrafficCar).ToArray();
		// Pickups at x 40, 80 and 120, one in each of the three traffic lanes, tagged Coinss,
		// Boosterr and Timerr.
		Pickup("Coin", "Coinss", 40, -3.5f);
		Pickup("Booster", "Boosterr", 80, 0);
		Pickup("Timer", "Timerr", 120, 3.5f);
		Sound("Coinssound");
		// a100 and a250 sit at y -1, below the screen.
		Gui("a100", 0, -1, 100, 40);
		Gui("a250", 0, -1, 100, 40);

		// The HUD.
		follow.Timer_text = Text("Timer_text", 0.52f, 0.93f);
		Gui("pausegui", 0.02f, 0.86f, 80, 80);
		Gui("SCORE_gui", 0.3f, 0.9f, 120, 40);
		Gui("TimerGui", 0.5f, 0.9f, 120, 40);
		Gui("DistanceGui", 0.7f, 0.9f, 120, 40);
		Gui("booster_bar", 0.95f, 0.3f, 30, 150);
		Gui("booster", 0.4f, 0.6f, 200, 60);
		// The three driving buttons are children of NewPlayareabtns. Deactivating the holder hides
		// them all and stops multitouch, which sits on it, from updating its flags.
		var buttons = Obj("NewPlayareabtns");
		var touch = buttons.AddComponent<multitouch>();
		touch.brakeBtn = Gui("brake_btn", 0.04f, 0.06f, 120, 100, buttons.transform);
		touch.accelerateBtn = Gui("accelerate_btn", 0.84f, 0.06f, 120, 100, buttons.transform);
		touch.boosterBtn = Gui("booster_btn", 0.84f, 0.3f, 120, 100, buttons.transform);
		follow.PlayAreaButtons = buttons;

		// The briefing and the results.
		follow.transparentbg = Gui("transparentbg", 0, 0, 1024, 768);
		// Pieces placed beyond the right edge (x 1.17 to 2), beyond the left, or below the bottom
		// start off screen, so show leaves them out and a tap on them is refused until they are
		// moved in.
		follow.wanted_gui = Gui("wanted_gui", 1.17f, 0.35f, 300, 300);
		Gui("gametitle_gui", -0.83f, 0.85f, 400, 80);
		Gui("chase_gui", 0.7f, -0.48f, 150, 60);
		Gui("store_gui", 0.45f, -0.48f, 150, 60);
		Gui("arrested_gui", 0.3f, 0.7f, 200, 60);
		Gui("fb_gui", 0.2f, -0.22f, 150, 60);
		Gui("Scorebox_gui", 2, 0.3f, 300, 250);
		Gui("medal_gui", 0.8f, 0.7f, 80, 80);
		// cash_gui, then cash_gui2 to cash_gui4, stacked at y 0.3, 0.4, 0.5 and 0.6.
		for (int i = 1; i <= 4; i++) Gui(i == 1 ? "cash_gui" : "cash_gui" + i, 1.88f, 0.2f + 0.1f * i, 40, 40);
		follow.AgentText = Text("AgentText", 0.3f, 0.75f);
		follow.RewardText = Text("RewardText", 1.88f, 0.6f);
		follow.TimeBonusText = Text("TimeBonusText", 1.6f, 0.5f);
		follow.CoinCollectionText = Text("CoinCollectionText", 1.6f, 0.4f);
		follow.TotalCoinsText = Text("TotalCoinsText", 1.6f, 0.3f);
		follow.RewardTextBox = Text("RewardTextBox", 0.66f, 0.295f);

		var help = Obj("HelpHolder");
		// help, help2, help3 and help4, all at x -1.2, off the left edge.
		for (int i = 1; i <= 4; i++) Gui(i == 1 ? "help" : "help" + i, -1.2f, 0.3f, 500, 300, help.transform);
		follow.HelpHolderr = help;

		var pause = Obj("PauseHolder");
		// The pause background and its buttons are children of PauseHolder, so they show and hide
		// with it.
		Gui("pausebg", 0, 0, 1024, 768, pause.transform);
		Gui("PAUSE_board", 0.3f, 0.3f, 400, 300, pause.transform);
		Gui("closebtn", 0.62f, 0.62f, 100, 50, pause.transform);
		Gui("options_Sound", 0.35f, 0.45f, 100, 50, pause.transform);
		Gui("pause moregames", 0.35f, 0.35f, 100, 50, pause.transform);
		Gui("pausehome", 0.5f, 0.45f, 100, 50, pause.transform);
		Gui("pausetryagain", 0.5f, 0.35f, 100, 50, pause.transform);
		follow.PauseHolderr = pause;

		var tryagain = Obj("Tryagain_Holder");
		var page = tryagain.AddComponent<TryagainGui_page>();
		Gui("LevelfailBg", 0, 0, 1024, 768, tryagain.transform);
		Gui("Criminlescaped_guii", 0.3f, 0.75f, 400, 80, tryagain.transform);
		Gui("Scorebox2_gui", 0.5f, 0.2f, 400, 300, tryagain.transform);
		// Achiev_gui and home_gui repeat names from the Menu scene; the host loads one scene at a
		// time, so they never meet.
		Gui("Achiev_gui", 0.05f, 0.15f, 120, 60, tryagain.transform);
		Gui("facebooks", 0.2f, 0.15f, 120, 60, tryagain.transform);
		Gui("home_gui", 0.45f, 0.15f, 120, 60, tryagain.transform);
		Gui("chaseagain_gui", 0.7f, 0.15f, 120, 60, tryagain.transform);
		// The try-again texts sit at 0, 0; TryagainGui_page holds them through its fields.
		page.LevelScore = Text("LevelScore", 0, 0, tryagain.transform);
		page.ScoreeText = Text("ScoreeText", 0, 0, tryagain.transform);
		page.TotalDistanceText = Text("TotalDistanceText", 0, 0, tryagain.transform);
		page.OvertakesText = Text("OvertakesText", 0, 0, tryagain.transform);
		// Named apart from camfollow's TimeBonusText, since GameObject.Find returns the first
		// active object of a name.
		page.TimeBonusText = Text("TryagainTimeBonusText", 0, 0, tryagain.transform);
		follow.TryagainHolder = tryagain;
		// Share takes the left half and rate the right. Each lambda stores the popup's text both
		// on its page and on camfollow, so the two fields hold the same GUIText.
		follow.sharePopUp = Popup("SharePopUp", "ShareBg", "shareBtn", "shareCloseBtn", 0, tryagain, (p, t) => p.shareText = follow.sharetext = t);
		follow.rateMePopUp = Popup("RateMePopUp", "RateMeBg", "rateMeBtn", "rateMeCloseBtn", 0.5f, tryagain, (p, t) => p.rateMeText = follow.ratetext = t);
	}

	/// <summary>A popup on the left (x 0) or right (x 0.5) half, so that both can be up at once.</summary>
	static GameObject Popup(string name, string bg, string ok, string close, float x, GameObject tryagain, System.Action<TryagainGui_page, GUIText> text)
	{
		var popup = Obj(name);
		var page = popup.AddComponent<TryagainGui_page>();
		page.tryAgainHolder = tryagain;
		// The background is 380 design pixels, about 0.37 of a 1024-wide screen, so the left popup
		// spans x 0.02 to 0.39 and the right one 0.52 to 0.89, with no overlap.
		Gui(bg, x + 0.02f, 0.3f, 380, 380, popup.transform);
		Gui(ok, x + 0.1f, 0.35f, 120, 60, popup.transform);
		Gui(close, x + 0.4f, 0.7f, 40, 40, popup.transform);
		// The text is named after its popup, e.g. SharePopUpText.
		text(page, Text(name + "Text", x + 0.1f, 0.55f, popup.transform));
		return popup;
	}

	static GameObject Theif(int n)
	{
		// Thieves start at x 60. Only Theif0 is left active; the others wait inactive until
		// AllPaths.CallTheNewTheif moves one ahead of the hero car and activates it.
		var theif = Obj("Theif" + n, null, 60);
		theif.tag = "Theif";
		theif.AddComponent<Rigidbody>();
		theif.AddComponent<Collider>();
		theif.AddComponent<EnemyAi>();
		// KillingThief starts off while EnemyAi drives, the same pairing AllPaths.beginMission
		// sets for each new mission.
		theif.AddComponent<KillingThief>().enabled = false;
		var bar = Obj("Health1", theif.transform);
		bar.tag = "Health1";
		// A z scale of 0.5 is the value beginMission restores on every Health1 bar.
		bar.transform.localScale = new Vector3(1, 1, 0.5f);
		theif.SetActive(n == 0);
		return theif;
	}

	static GameObject TrafficCar(int n)
	{
		// Traffic cars start inactive; enemycars places, activates and sets moving each one in
		// turn.
		var car = Hidden("enemycar" + n);
		car.tag = "enemycars";
		// Layer 9, against the hero cars' layer 8; hit and touch print these numbers when the host
		// reports no contact.
		car.layer = 9;
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<enemycarMovement>();
		car.AddComponent<Boosterpart>();
		return car;
	}

	static void Pickup(string name, string tag, float x, float z)
	{
		var pickup = Obj(name, null, x, 0.5f, z);
		pickup.tag = tag;
		// A trigger collider, so the host's touch command, not hit, is the one that reaches it.
		pickup.AddComponent<Collider>().isTrigger = true;
	}

	/// <summary>The HeroCar prefabs; cars 1 and 4 are bikes, with a rider.</summary>
	static GameObject HeroCar(int n)
	{
		var car = Obj("HeroCar" + n);
		car.tag = "Player";
		// Tagged Player, so the commands and scripts find the car by tag, on layer 8.
		car.layer = 8;
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<AudioSource>();
		var controls = car.AddComponent<carControlls>();
		var t = car.transform;
		// Cars 1 and 4 name their wheels tyre; each of the four wheel fields gets its own object.
		string wheel = n == 1 || n == 4 ? "tyre" : "wheel";
		controls.wheelFLTrans = Obj(wheel, t);
		controls.wheelFRTrans = Obj(wheel, t);
		controls.wheelRLTrans = Obj(wheel, t);
		controls.WheelRRTrans = Obj(wheel, t);
		controls.Carbody = Obj("Carbody", t);
		controls.CubeLeftt = Obj("CubeLeft", t);
		controls.CubeRightt = Obj("CubeRight", t);
		controls.CubeNormall = Obj("CubeNormal", t);
		controls.CarCam_obj = Obj("CarCam", t);
		controls.HealthBar_go = Obj("HealthBar", t);
		// The health bar starts at a z scale of 0.5, as the thieves' Health1 bars do.
		controls.HealthBar_go.transform.localScale = new Vector3(1, 1, 0.5f);
		controls.EngineSmoke = Obj("EngineSmoke", t);
		controls.ScidMarks = Obj("ScidMarks", t);
		controls.BikeChar = Obj("BikeChar", t);
		controls.BikeChar.AddComponent<Animation>();
		controls.boostereffect = Obj("boostereffect", t);
		controls.thiefCamera = Obj("thiefCamera", t);
		controls.skidsound = Clip("skidsound");
		controls.coinsound = Clip("coinsound");
		// Speed goes up by 5 per car: HeroCar0 gets 50 and HeroCar6 gets 80.
		controls.highwayspeed = 50 + 5 * n;
		return car;
	}
}
