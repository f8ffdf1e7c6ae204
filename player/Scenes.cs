// The three scenes as the editor would have saved them: every object that the scripts look up or
// are given in the Inspector, with blank placeholder sprites, clips and textures. Dialogs and
// screens are built inactive; each button calls what its name says.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Player
{
	/// <summary>
	/// Makes an object under parent, or at the root when parent is null, placed at (x, 0, z) and
	/// then set active or not. While Engine.Open builds a scene, Activated and Wake return at once,
	/// so nothing here calls Awake or OnEnable. Open then wakes the components of the new objects
	/// that are active, and an inactive one is skipped there.
	/// </summary>
	static GameObject Go (GameObject parent, string name, bool active = true, float x = 0, float z = 0)
	{
		var go = new GameObject (name);
		go.transform.SetParent (parent?.transform);
		go.transform.position = new Vector3 (x, 0, z);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Each component gets its own child object named name, so the console player can reach it by
	/// that name with GameObject.Find.
	/// </summary>
	static T Add<T> (GameObject parent, string name, bool active = true) where T : Component => Go (parent, name, active).AddComponent<T> ();

	static Text Label (GameObject parent, string name, string text = "")
	{
		var label = Add<Text> (parent, name);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Every button also carries an Image, and the exit dialog takes that Image as a hot game's
	/// picture. The console's click command invokes onClick only while the button is enabled and
	/// interactable.
	/// </summary>
	static Button Btn (GameObject parent, string name, UnityAction click, bool active = true)
	{
		var button = Add<Button> (parent, name, active);
		button.gameObject.AddComponent<Image> ();
		button.onClick.AddListener (click);
		return button;
	}

	/// <summary>A button and the lock image beside it, as the mission and level screens list them.</summary>
	static (GameObject button, GameObject lockImage) Choice (GameObject parent, string name, int number, UnityAction click) =>
		(Btn (parent, name + number, click).gameObject, Add<Image> (parent, name + "Lock" + number).gameObject);

	/// <summary>
	/// Each call makes a new sprite over its own blank 4 by 4 texture, and only the name tells one
	/// from another.
	/// </summary>
	static Sprite Blank (string name) => new Sprite { name = name, texture = new Texture2D (4, 4) };

	/// <summary>
	/// Built inactive because Loading_Screen loads its scene in OnEnable, so activating this object
	/// is what starts the load. The name must be one that Program.Start registers, here "GamePlay"
	/// or "Main_MenuS 1".
	/// </summary>
	static GameObject Loading (GameObject parent, string sceneName)
	{
		var loading = Add<Loading_Screen> (parent, "LoadingScreen", false);
		loading.ref_SceneName = sceneName;
		return loading.gameObject;
	}

	static void Splash ()
	{
		// Game_Controller, Sound_Controller and Constants share this root object. When
		// Singleton<Game_Controller>.Instance finds it and marks its object to stay across loads,
		// all three go along.
		var kept = Go (null, "Game_Controller");
		kept.AddComponent<Game_Controller> ();
		var sound = kept.AddComponent<Sound_Controller> ();
		// Two sources: Sound_Controller plays music on BG and one-shot effects on FX.
		sound.ref_AudioSourceBG = kept.AddComponent<AudioSource> ();
		sound.ref_AudioSourceFX = kept.AddComponent<AudioSource> ();
		sound.ref_buttonClip = new AudioClip { name = "button" };
		sound.ref_levelCompleteClip = new AudioClip { name = "level complete" };
		sound.ref_whistleClip = new AudioClip { name = "whistle" };
		sound.ref_musicClip = new AudioClip { name = "music" };
		// Constants registers itself on Game_Controller in Start, and Sound_Controller reads the
		// sound and music switches through it before it plays anything.
		kept.AddComponent<Constants> ();
		var splash = Add<Splash_settings1> (null, "Splash");
		splash.ref_source = splash.gameObject.AddComponent<AudioSource> ();
		splash.ref_audio = new AudioClip { name = "splash" };
		splash.ref_inmg = Add<Image> (splash.gameObject, "LoadingBar");
		// The splash's loading bar starts empty.
		splash.ref_inmg.fillAmount = 0;
	}

	static void MainMenu ()
	{
		Add<GoogleMobileAdsDemoScript> (null, "Admob");
		var canvas = Go (null, "Canvas");
		var screens = canvas.AddComponent<UIScreens> ();
		var topBar = Add<TopBarUI> (canvas, "TopBar");
		var menu = Add<MainMenuUI> (canvas, "MainMenu");
		var levels = Add<Level_SelectionUI> (canvas, "LevelScreen", false);
		var missions = Add<Mission_SelectionUI> (canvas, "MissionScreen", false);
		var store = Add<Store_ScreenUI> (canvas, "StoreScreen", false);
		// The order must match the indices that UIScreens documents. Only the main menu starts
		// active, which agrees with UIScreens starting at screen 0 and hiding that screen first.
		// For example, setScreen(2) records 0, hides MainMenu and shows MissionScreen, and Back
		// restores MainMenu.
		screens.ref_Screens = new[] { menu.gameObject, levels.gameObject, missions.gameObject, store.gameObject, Go (canvas, "IAPScreen", false) };

		var bar = topBar.gameObject;
		topBar.Gold_text = Label (bar, "Gold");
		topBar.Gems_Text = Label (bar, "Gems");
		// Each iteration has its own name variable, so each lambda passes its own button's name.
		foreach (var name in new[] { "Store", "IAP", "MoreApps" }) Btn (bar, name, () => topBar.ButtonClicked (name));
		topBar.ExitButton = Btn (bar, "Exit", () => topBar.ButtonClicked ("Exit")).gameObject;
		topBar.BackButton = Btn (bar, "Back", () => topBar.ButtonClicked ("Back"), false).gameObject;

		foreach (var name in new[] { "Play", "RateUs", "Setting", "FreeCoins", "Daily_Reward", "Game_Featured" })
			Btn (menu.gameObject, name, () => menu.ButtonClicked (name));
		// RemoveAds is an Image, not a Button, so the console's click command cannot press it.
		menu.removeAdsButton = Add<Image> (menu.gameObject, "RemoveAds").gameObject;

		var settings = Add<Setting_Screen> (canvas, "SettingDialog", false);
		settings.OnSprite = Blank ("On");
		settings.OffSprite = Blank ("Off");
		settings.Sound_btn = Btn (settings.gameObject, "Sound", () => settings.ButtonClicked ("Sound")).gameObject;
		settings.Music_btn = Btn (settings.gameObject, "Music", () => settings.ButtonClicked ("Music")).gameObject;
		Btn (settings.gameObject, "OK", () => settings.ButtonClicked ("OK"));
		settings.sensitivity_Slider = Add<Slider> (settings.gameObject, "Sensitivity");
		// The listener ignores the new value and calls Set_Sensitivity with no argument.
		settings.sensitivity_Slider.onValueChanged.AddListener (value => settings.Set_Sensitivity ());
		menu.SettingDialouge = settings.gameObject;

		var exit = Add<Exit_Screen> (canvas, "ExitDialog", false);
		// Two hot games, and game i's button reports index i - 1: Game1 sends 0 and Game2 sends 1,
		// their positions in this array.
		exit.ref_Hot_Games = Enumerable.Range (1, 2).Select (i => new Exit_Screen.Ref_HotGames_Meta {
			item_Name = "Game" + i, iD = i, game_Sprite = Blank ("Game" + i),
			game_Image = Btn (exit.gameObject, "Game" + i, () => exit.ButtonClicked (i - 1)).GetComponent<Image> (),
			game_Link = "https://play.google.com/store/apps/details?id=com.example.game" + i }).ToArray ();
		foreach (var name in new[] { "YES", "NO" }) Btn (exit.gameObject, name, () => exit.BaiscButton (name));
		menu.ExitDialouge = exit.gameObject;

		var video = Add<Video_Screen> (canvas, "VideoDialog", false);
		video.heading_Dialouge = Label (video.gameObject, "VideoHeading");
		video.description_Dialouge = Label (video.gameObject, "VideoDescription");
		Btn (video.gameObject, "BACK", () => video.ButtonClicked ("BACK"));
		// One video dialog serves both the main menu and the store.
		menu.Video_Dialouge = store.Video_Dialouge = video.gameObject;
		menu.Daily_Panel = Go (canvas, "DailyPanel", false);
		Label (menu.Daily_Panel, "DailyText", "Daily Reward");

		// Each mission gets a button MissionN and an image MissionLockN. Clicks pass the 1-based
		// number N, while Mission_SelectionUI's lock loop counts the same entries from index 0.
		var missionList = Enumerable.Range (1, 2).Select (i => Choice (missions.gameObject, "Mission", i, () => missions.ButtonClicked (i))).ToArray ();
		missions.ref_total_missions = missionList.Select (c => new Mission_SelectionUI.Missions_Meta { ref_mission = c.button, ref_lockImg = c.lockImage }).ToArray ();

		var levelList = Enumerable.Range (1, 5).Select (i => Choice (levels.gameObject, "Level", i, () => levels.ButtonClicked (i))).ToArray ();
		levels.ref_total_levels = levelList.Select (c => new Level_SelectionUI.Levels_Meta { ref_level = c.button, ref_lockImg = c.lockImage }).ToArray ();
		// The cash reward is 50 times the level number as text, so level 3 shows "150".
		levels.Rewarded_Texts = Enumerable.Range (1, 5).Select (i => new Level_SelectionUI.Level_Reward_Texts {
			Name = "Level " + i, L_Cash_Reward = (50 * i).ToString (), L_Reward_Description = "Hunt the sharks of level " + i }).ToArray ();
		levels.NormalSprite = Blank ("Normal");
		levels.ClickedSprite = Blank ("Clicked");
		levels.Level_Gold_Reward = Label (levels.gameObject, "LevelGold");
		levels.Level_Cash_Reward = Label (levels.gameObject, "LevelCash");
		levels.Level_Reward_Description = Label (levels.gameObject, "LevelDescription");
		Btn (levels.gameObject, "Next", () => levels.BasicButtonClick ("Next"));
		levels.LevelScreen = levels.gameObject;
		levels.Topbar = bar;
		levels.LoadingScreen = Loading (canvas, "GamePlay");

		var shop = store.gameObject;
		// The tab buttons and panels are listed in the same order, Medkits at 0 and Weapons at 1.
		// UnlockLevel sends 2, which has no panel here.
		store.ref_Btns = new[] { Btn (shop, "Medkits", () => store.ButtonClicked (0)).gameObject, Btn (shop, "Weapons", () => store.ButtonClicked (1)).gameObject };
		Btn (shop, "UnlockLevel", () => store.ButtonClicked (2));
		store.ref_Pannles = new[] { Go (shop, "MedkitPanel", false), Go (shop, "WeaponPanel", false) };
		store.Pannels_List = new List<int> ();
		// This local helper needs ref_Pannles to be set first, since it puts each item's button
		// inside its panel. Sub-items are numbered from 1 within a panel. Only weapons (panel 1)
		// get an "Owned" label as equipped_text, and medkits get null.
		Store_Inventroy.Inventory_subTypes Item (int panel, string name, int number, int price, int quantity)
		{
			var button = Btn (store.ref_Pannles [panel], name, () => store.SubItemClicked (number));
			return new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = name, ref_obj = button, price = price, quantity = quantity,
				equipped_text = panel == 1 ? Label (button.gameObject, name + "Owned", "Owned") : null };
		}
		var inventory = Add<Store_Inventroy> (canvas, "StoreInventory");
		inventory.ref_Madikit_Text = Label (store.ref_Pannles [0], "MedkitCount");
		inventory.ref_IAP_Data = new Store_Inventroy.ref_IAP_Meta[0];
		// Medkit1 costs 100 for 1 kit and Medkit2 costs 250 for 3. The guns cost 500, 800 and
		// 1200, one each.
		inventory.ref_Inventory_Types = new[] {
			new Store_Inventroy.Inventory_Types { inventory_name = "Medkits", _PlayerPrefesKey = "Madikit",
				ref_Inventory_Sub_Types = new[] { Item (0, "Medkit1", 1, 100, 1), Item (0, "Medkit2", 2, 250, 3) } },
			new Store_Inventroy.Inventory_Types { inventory_name = "Weapons", _PlayerPrefesKey = "Weapons",
				ref_Inventory_Sub_Types = new[] { Item (1, "Gun1", 1, 500, 1), Item (1, "Gun2", 2, 800, 1), Item (1, "Gun3", 3, 1200, 1) } } };

		var dialog = store.IsPurchaseSuccessDialouge = Go (canvas, "PurchaseDialog", false);
		store.PurchaseDialougeHeading = Label (dialog, "PurchaseHeading");
		store.PurchaseDialougeDescription = Label (dialog, "PurchaseDescription");
		// Both button groups are built active inside the dialog, and the dialog itself starts
		// hidden.
		store.congrats_Dialouge_Btns = Go (dialog, "CongratsButtons");
		// Continue sends the same "Cancel" action as the no-cash Cancel button.
		Btn (store.congrats_Dialouge_Btns, "Continue", () => store.BasicButtonClicked ("Cancel"));
		store.not_Enough_Cash_Dialouge_Btns = Go (dialog, "NoCashButtons");
		Btn (store.not_Enough_Cash_Dialouge_Btns, "Cancel", () => store.BasicButtonClicked ("Cancel"));
		Btn (store.not_Enough_Cash_Dialouge_Btns, "GetCash", () => store.BasicButtonClicked ("Store"));
		Btn (store.not_Enough_Cash_Dialouge_Btns, "Video", () => store.BasicButtonClicked ("Video"));

		var banner = Add<WebTextFileChecker> (canvas, "Banner");
		banner.img = banner.gameObject.AddComponent<Image> ();
		banner.img.enabled = false;
		banner.target = banner.gameObject;
		banner.gameObject.AddComponent<Button> ().onClick.AddListener (banner.OpenRealLink);
	}

	static void GamePlay ()
	{
		Add<GoogleMobileAdsDemoScript> (null, "Admob");
		var canvas = Go (null, "Canvas");
		var ui = canvas.AddComponent<UIController> ();
		ui.ref_oxygenSoud = canvas.AddComponent<AudioSource> ();
		ui.ref_map = Go (canvas, "Map");
		var hud = ui.HUD = Go (canvas, "HUD");
		Btn (hud, "Pause", () => ui.ButtonClicked ("Pause"));
		// These HUD buttons call UIController methods directly, not through ButtonClicked.
		Btn (hud, "Fire", ui.FireG);
		Btn (hud, "Weapon", ui.weaponChange);
		Btn (hud, "Zoom", ui.zoom);
		Btn (hud, "Jump", ui.jump);
		Btn (hud, "Medkit", ui.consume_Health);
		ui.ref_crossHair = Add<Image> (hud, "CrossHair");
		ui.ref_ammos_Info = Label (hud, "Ammo");
		ui.ref_HealthBar = Add<Image> (hud, "HealthBar");
		ui.ref_OxygenBar = Add<Image> (hud, "OxygenBar");
		ui.ref_timer = Label (hud, "Timer");
		ui.ref_availble_HealthTEXT = Label (hud, "MedkitCount");
		var moving = Add<MovingPlayerEvents> (canvas, "MovingPlayer");
		moving.minX = moving.minY = 0.2f;
		ui.ref_movPlayer = moving.gameObject;
		// Each EasyJoystick puts its joystickName into every MovingJoystick that it raises through
		// the shared static events. The two sticks are told apart only by these exact strings,
		// "MovingPlayer" and "Rotating Player".
		moving.gameObject.AddComponent<EasyJoystick> ().joystickName = "MovingPlayer";
		ui.ref_rotPlayer = Go (canvas, "RotatingPlayer");
		ui.ref_rotPlayer.AddComponent<EasyJoystick> ().joystickName = "Rotating Player";

		ui.ref_tutorial = Go (canvas, "Tutorial", false);
		// There are six steps, and only the first, MoveTut, starts active. Step i's button sends
		// "Next" + (i + 1), so MoveTut sends Next1 and FireTut sends Next6.
		var steps = new[] { "MoveTut", "RotateTut", "PauseTut", "MedkitTut", "SwitchTut", "FireTut" }.Select ((name, i) => {
			var step = Go (ui.ref_tutorial, name, i == 0);
			Btn (step, "Next" + (i + 1), () => ui.ButtonClicked ("Next" + (i + 1)));
			return step;
		}).ToArray ();
		ui.ref_mov_tut = steps [0];
		ui.ref_rot_tut = steps [1];
		ui.ref_pause_tut = steps [2];
		ui.ref_medi_tut = steps [3];
		ui.ref_switch_tut = steps [4];
		ui.ref_fire_tut = steps [5];
		// The start popup serves as both ref_skip and ref_starting_popup.
		ui.ref_skip = ui.ref_starting_popup = Go (canvas, "StartPopup");
		Btn (ui.ref_starting_popup, "Skip", () => ui.ButtonClicked ("Skip"));

		// The panels' buttons restore time first, as the game is paused while they show.
		void Panel (GameObject panel, string name, string action) => Btn (panel, name, () => { ui.ResetTime (); ui.ButtonClicked (action); });
		var paused = ui.ref_level_paused = Go (canvas, "PausePanel", false);
		Panel (paused, "Resume", "Resume");
		Panel (paused, "PauseRestart", "Restart");
		Panel (paused, "PauseHome", "Home");
		// 0.5 is also the default that Constants returns for Sensitivity.
		ui.ref_sliderValue = Add<Slider> (paused, "Sensitivity");
		ui.ref_sliderValue.value = 0.5f;
		var complete = Add<GameCompletePanel> (canvas, "CompletePanel", false);
		complete.ref_reward = Label (complete.gameObject, "Reward");
		var completed = ui.ref_level_comp = complete.gameObject;
		Panel (completed, "Next", "Next");
		Panel (completed, "CompleteRestart", "Restart");
		Panel (completed, "CompleteHome", "Home");
		var failed = ui.ref_level_failed = Go (canvas, "FailPanel", false);
		Panel (failed, "FailRestart", "Restart");
		Panel (failed, "FailHome", "Home");
		ui.ref_gameStatusPanel = new[] { paused, completed, failed };

		var pain = Add<DamageSplash> (canvas, "Pain", false);
		pain.rf_imgs = new[] { pain.gameObject.AddComponent<Image> () };
		ui.ref_painObj = pain.gameObject;
		var fader = Add<Image_Fader> (canvas, "Fader", false);
		fader.gameObject.AddComponent<Image> ();
		fader.ref_imgs = new[] { Blank ("Damage1"), Blank ("Damage2") };
		fader.fade_duration = 1;
		ui.ref_damgaeFader = fader.gameObject;
		// This loads back to the menu scene by the name that Program.Start registers.
		ui.ref_LoadingScreen = Loading (canvas, "Main_MenuS 1");
		ui.ref_objs_To_Hide = new[] { hud, ui.ref_map };
		ui.ref_basicUI = new[] { hud, ui.ref_movPlayer, ui.ref_rotPlayer };
		ui.ref_fake_World = Go (null, "FakeWorld", false);

		var scene = Add<Scene_Controller> (null, "Scene_Controller");
		scene.ref_selectedLevel = Label (hud, "LevelText");
		scene.totalEnemies_text = Label (hud, "TotalEnemies");
		scene.ref_enemies_dead = Label (hud, "Kills", "0");
		var spawns = Go (null, "SpawnPoints");
		// Makes a root at (x, 0, z) under SpawnPoints, with two children stepped by 8 in x and -6
		// in z. For example, Patrol1 at (20, 30) gets Patrol1-1 at (28, 24) and Patrol1-2 at (36,
		// 18).
		Transform Points (string name, float x, float z)
		{
			var root = Go (spawns, name, true, x, z);
			for (int i = 1; i <= 2; i++) Go (root, name + "-" + i, true, x + 8 * i, z - 6 * i);
			return root.transform;
		}
		// Two enemies: Spawn1 at (20, 40) and Spawn2 at (40, 40), with their hiding roots at
		// negative x. This one array is shared by every level below.
		var enemies = Enumerable.Range (1, 2).Select (i => new LevelMeta.Enemy_Meta { ref_desire_enemy_Meta = new LevelMeta.Desire_Enemy_Meta {
			ref_StartingPOS = Go (spawns, "Spawn" + i, true, 20 * i, 40).transform,
			ref_Petroling_POS_Root = Points ("Patrol" + i, 20 * i, 30),
			ref_Hiding_POS_Root = Points ("Hide" + i, -20 * i, 30),
			ref_Fake_Targets_POS_Root = Points ("Decoy" + i, 10 * i, -20) } }).ToArray ();
		var worlds = Go (null, "Worlds");
		var levelData = Go (null, "Levels", false);
		// ref_modes[0] holds no levels, while ref_modes[1] and [2] hold five each. That gives the
		// two menu missions and five menu levels matching entries from index 1.
		scene.ref_modes = Enumerable.Range (0, 3).Select (m => new MissionMetas { ref_levelMetas = Enumerable.Range (1, m == 0 ? 0 : 5).Select (n => {
			var level = Add<LevelMeta> (levelData, "Mission" + m + "Level" + n);
			level.ref_World = Go (worlds, "World" + m + "-" + n, false);
			// Level time grows by 20 per level, so level 1 gets 80 and level 5 gets 160.
			level.ref_LevelTime = 60 + 20 * n;
			// Waves are {n, 1}, so level 3 has waves of 3 and 1.
			level.ref_desire_Level = new LevelMeta.Desire_Level { ref_total_Waves = new[] { n, 1 }, ref_TotalEnemeis = enemies };
			return level;
		}).ToArray () }).ToArray ();

		// Engine.Prefab takes the enemy out of the scene's live objects, so it gets no Awake,
		// Start or Update. Instantiate copies it together with these settings and components,
		// which is why Prefab is called only after all of them are added.
		var enemy = Add<Movement_Test> (null, "Enemy");
		enemy.ref_enemyMode = Movement_Test.enemyMode.happy;
		enemy.ref_enemyStatus = Movement_Test.enemyStatus.idle;
		enemy.speed = 3;
		enemy.gameObject.AddComponent<Animation> ();
		enemy.gameObject.AddComponent<CharacterController> ();
		Engine.Prefab (enemy.gameObject);
		scene.ref_enemies_List = new[] { enemy.gameObject };

		var player = scene.ref_Player = Go (null, "Player");
		scene.ref_FPSPlayer = player.AddComponent<FPSPlayer> ();
		scene.ref_playerWeapon = player.AddComponent<PlayerWeapons> ();
		moving.ref_FPSRigidBodyWalker = player.AddComponent<FPSRigidBodyWalker> ();
		player.AddComponent<RotatingPlayerEvents> ();
		// Hit points sit at (0, 0, 1) and (1, 0, 0) as children of the player.
		scene.ref_Player_Hit_Pts = new[] { Go (player, "HitPoint1", true, 0, 1).transform, Go (player, "HitPoint2", true, 1, 0).transform };
		var camera = Go (player, "MainCamera");
		camera.AddComponent<Camera> ();
		ui.ref_mouse_look = camera.AddComponent<Smooth_Camera_Movement> ();
		camera.AddComponent<AmplifyColorEffect> ().enabled = false;

		var cutscene = Add<Tutorial_Act> (null, "FailCutscene");
		cutscene.ref_blood = Go (cutscene.gameObject, "Blood", false);
		cutscene.ref_anims = new[] { Add<Animation> (cutscene.gameObject, "Shark1"), Add<Animation> (cutscene.gameObject, "Shark2") };

		var ground = Add<change_textures> (null, "Ground");
		ground.gameObject.AddComponent<MeshRenderer> ();
		ground.gameObject.AddComponent<change_effect> ();
		// Five terrain textures, Sand1 to Sand5. ref_color_effect is given the camera object, not
		// a component.
		ground.ref_terrianTexture = Enumerable.Range (1, 5).Select (i => new Texture2D (4, 4) { name = "Sand" + i }).ToArray ();
		ground.ref_color_effect = camera;

		var fish = Go (null, "Fish", true, 5, 5);
		var turning = fish.AddComponent<MoveTargetss> ();
		turning.Target = player;
		turning.RotationSpeed = 5;
		fish.AddComponent<SkinnedMeshRenderer> ();
		fish.AddComponent<change_Material> ().ref_matType = new[] { new Material { name = "Scales1" }, new Material { name = "Scales2" } };
		fish.AddComponent<change_scale> ().val = new[] { 1, 1.5f, 2 };
		var line = Add<Line_RendererTest> (null, "Line");
		line.gameObject.AddComponent<LineRenderer> ();
		line.reF_starting = fish;
	}
}
