// The two scenes, built in code as their scene files would set them up: every object and field
// that the scripts read. Art is a named blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and fills fields; Engine.Load runs a builder inside
/// Engine.Hold, so scripts added there wake only after the builder returns and find their fields
/// already set, as they would from a scene file.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build order: 0 Main_Menu, 1 GP.
	/// </summary>
	public static void Register()
	{
		// Host.Start loads index 0, so Main_Menu must be added first.
		SceneManager.AddScene("Main_Menu", Main_Menu);
		SceneManager.AddScene("GP", GP);
	}

	/// <summary>
	/// Every object sits at height 0; the active flag is set last, so an inactive node still takes
	/// children, which stay out of the hierarchy until it is shown.
	/// </summary>
	static GameObject Node(string name, GameObject parent, bool active = true, float x = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, 0f, z);
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Node(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Picture(string name, GameObject parent, bool active = true)
	{
		GameObject go = Node(name, parent, active);
		// The sprite is named after the object in lower case, so DayMode gets daymode.
		go.AddComponent<Image>().sprite = new Sprite(name.ToLower());
		return go;
	}

	static GameObject Widget(string name, GameObject parent)
	{
		GameObject go = Node(name, parent);
		// The button has no listeners; clicks come from the host calling the script's method by
		// name.
		go.AddComponent<Button>();
		return go;
	}

	/// <summary>
	/// Trigger bodies mark pickup and drop zones; solid ones are cars, passengers and traffic, and
	/// Host's show prints each with its position.
	/// </summary>
	static void Body(GameObject go, string tag, float radius, bool trigger = false)
	{
		go.tag = tag;
		SphereCollider body = go.AddComponent<SphereCollider>();
		body.radius = radius;
		body.isTrigger = trigger;
	}

	/// <summary>
	/// A hidden loading screen whose bar starts empty.
	/// </summary>
	static loadingScene Loading(GameObject parent)
	{
		// Made inactive, so its loadingScene does not wake until a script shows it, as
		// Level_SelectionUI does on a level click.
		loadingScene loading = Node("Loading", parent, false).AddComponent<loadingScene>();
		loading.ref_Loadig_Bar = Picture("Bar", loading.gameObject);
		loading.ref_Loadig_Bar.GetComponent<Image>().fillAmount = 0f;
		return loading;
	}

	static void Main_Menu()
	{
		// Under Engine.Hold scripts wake in creation order, so these roots run Awake before the
		// scripts created below.
		Node("ActionHandler", null).AddComponent<ActionHandler>();
		Node("Constants", null).AddComponent<Constants>();
		GameObject speakers = Node("Sound_Controller", null);
		Sound_Controller sound = speakers.AddComponent<Sound_Controller>();
		// Two sources on one object: BG gets menu_Music as its clip, while SFX only plays
		// one-shots.
		sound.ref_AudioSourceBG = speakers.AddComponent<AudioSource>();
		sound.ref_AudioSourceSFX = speakers.AddComponent<AudioSource>();
		sound.menu_Music = new AudioClip("menu music");
		sound.btn_Click = new AudioClip("click");
		sound.game_Complete = new AudioClip("game complete");

		GameObject canvas = Node("Canvas", null);
		GameObject screens = Node("Screens", canvas);
		UIScreens uiScreens = screens.AddComponent<UIScreens>();

		GameObject menu = Node("MainMenu", screens);
		MainMenuUI mainMenu = menu.AddComponent<MainMenuUI>();
		mainMenu.removeAdsButton = Widget("RemoveAds", menu);
		mainMenu.DayMode = Picture("DayMode", menu);
		mainMenu.NightMode = Picture("NightMode", menu);
		mainMenu.modeText = Label("ModeText", menu);
		mainMenu.ExitDialouge = Node("ExitDialog", menu);
		// The daily panel starts hidden; the other dialogs start shown.
		mainMenu.Daily_Panel = Node("DailyPanel", menu, false);
		mainMenu.Video_Dialouge = Node("VideoDialog", menu);
		Video_Screen video = mainMenu.Video_Dialouge.AddComponent<Video_Screen>();
		video.heading_Dialouge = Label("Heading", mainMenu.Video_Dialouge, "Free Coins");
		video.description_Dialouge = Label("Description", mainMenu.Video_Dialouge, "Watch a video to earn coins");
		mainMenu.SettingDialouge = Node("SettingDialog", menu);
		// SettingDialog is active, so Host's slide command can find this Setting_Screen right
		// after load.
		Setting_Screen setting = mainMenu.SettingDialouge.AddComponent<Setting_Screen>();
		setting.Sound_btn = Picture("Sound", mainMenu.SettingDialouge);
		setting.Music_btn = Picture("Music", mainMenu.SettingDialouge);
		setting.OnSprite = new Sprite("on");
		setting.OffSprite = new Sprite("off");
		setting.sensitivity_Slider = Node("Sensitivity", mainMenu.SettingDialouge).AddComponent<Slider>();

		// Hidden at load; of the five ref_screens only MainMenu starts active.
		GameObject missionList = Node("Missions", screens, false);
		Mission_SelectionUI missions = missionList.AddComponent<Mission_SelectionUI>();
		missions.ref_total_missions = new Mission_SelectionUI.Missions_Meta[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject mission = Widget("Mission" + (i + 1), missionList);
			// Price is 1000 × index: Mission1 costs 0, Mission2 1000, Mission3 2000.
			missions.ref_total_missions[i] = new Mission_SelectionUI.Missions_Meta { ref_mission = mission, ref_lockImg = Picture("Lock", mission), price = 1000 * i };
		}
		missions.ref_popUP = Node("PopUp", missionList, false);
		missions.ref_heading = Label("Heading", missions.ref_popUP);
		missions.ref_msg = Label("Message", missions.ref_popUP);

		GameObject levelList = Node("Levels", screens, false);
		// Added to Screens, not to the hidden Levels list, so it wakes at load and registers with
		// Game_Controller before the list is opened; its lock Update also runs every frame.
		Level_SelectionUI levels = screens.AddComponent<Level_SelectionUI>();
		levels.ref_total_levels = new Level_SelectionUI.Levels_Meta[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject level = Widget("Level" + (i + 1), levelList);
			levels.ref_total_levels[i] = new Level_SelectionUI.Levels_Meta { ref_level = level, ref_lockImg = Picture("Lock", level) };
		}
		loadingScene loading = Loading(levelList);
		// Three entries, as many as missions, each naming GP.
		loading.ref_sceneList = new[] { "GP", "GP", "GP" };
		levels.ref_LoadingScreen = loading.gameObject;

		GameObject storeScreen = Node("Store", screens, false);
		Store_ScreenUI store = storeScreen.AddComponent<Store_ScreenUI>();
		store.Pannels_List = new List<int>();
		store.ref_Btns = new[] { Widget("Tab0", storeScreen), Widget("Tab1", storeScreen) };
		// Tab1's panel starts shown and Tab0's hidden; the weapon buttons below go into Panel1.
		store.ref_Pannles = new[] { Node("Panel0", storeScreen, false), Node("Panel1", storeScreen) };
		store.IsPurchaseSuccessDialouge = Node("PurchaseDialog", storeScreen, false);
		store.PurchaseDialougeHeading = Label("Heading", store.IsPurchaseSuccessDialouge);
		store.PurchaseDialougeDescription = Label("Description", store.IsPurchaseSuccessDialouge);
		store.congrats_Dialouge_Btns = Widget("CongratsButtons", store.IsPurchaseSuccessDialouge);
		store.not_Enough_Cash_Dialouge_Btns = Widget("NotEnoughCashButtons", store.IsPurchaseSuccessDialouge);
		store.Video_Dialouge = Node("VideoDialog", storeScreen, false);
		// Indexes 0 to 4: MainMenu, Missions, Levels, Store and an empty hidden IAP node.
		uiScreens.ref_screens = new[] { menu, missionList, levelList, storeScreen, Node("IAP", screens, false) };

		GameObject bar = Node("TopBar", canvas);
		TopBarUI topBar = bar.AddComponent<TopBarUI>();
		topBar.BackButton = Widget("Back", bar);
		// Back is hidden at load while Exit is shown.
		topBar.BackButton.SetActive(false);
		topBar.ExitButton = Widget("Exit", bar);
		topBar.Gold_text = Label("Gold", bar);
		topBar.Gems_Text = Label("Gems", bar);

		Store_Inventroy inventory = Node("Inventory", null).AddComponent<Store_Inventroy>();
		var weapons = new Store_Inventroy.Inventory_subTypes[2];
		string[] guns = { "Pistol", "Shotgun" };
		for (int i = 0; i < 2; i++)
		{
			GameObject gun = Widget(guns[i], store.ref_Pannles[1]);
			// Prices are 200 + 300 × index: Pistol 200, Shotgun 500; only the weapons get a button
			// and an Equipped label.
			weapons[i] = new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = guns[i], ref_obj = gun.GetComponent<Button>(), equipped_text = Label("Equipped", gun, "Equipped"), price = 200 + 300 * i, quantity = 1 };
		}
		// Med-kits sell as 1 for 100 or 5 for 400 and have no store button; the weapons built
		// above form the second type.
		inventory.ref_Inventory_Types = new[]
		{
			new Store_Inventroy.Inventory_Types { inventory_name = "Med-kits", _PlayerPrefesKey = "Madikit", ref_Inventory_Sub_Types = new[]
			{
				new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = "Med-kit", price = 100, quantity = 1 },
				new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = "Five med-kits", price = 400, quantity = 5 },
			} },
			new Store_Inventroy.Inventory_Types { inventory_name = "Weapons", _PlayerPrefesKey = "Weapons", ref_Inventory_Sub_Types = weapons },
		};

		GameObject garage = Node("Garage", null);
		Car_Selection_Handler cars = garage.AddComponent<Car_Selection_Handler>();
		cars.ref_store = inventory;
		cars.car_controls_Image = Picture("Controls", garage).GetComponent<Image>();
		cars.buy_Button = Widget("Buy", garage);
		cars.car_Price_text = Label("Price", garage);
		// Three cars priced 500 × index: Car0 free, Car1 500, Car2 1000.
		cars.ref_Total_Cars = new Car_Selection_Handler.Total_Cars { Player_Cars = new Car_Selection_Handler.car_Types[3] };
		cars.car_bodies = new Renderer[3];
		cars.car_Controls_sprites = new Sprite[3];
		string[] colours = { "blue", "silver", "red", "green", "gold" };
		for (int i = 0; i < 3; i++)
		{
			// Only Car0 starts active in the garage.
			GameObject car = Node("Car" + i, garage, i == 0);
			var textures = new Texture2D[5];
			// Five textures per car, one per colour, named like "car1 gold".
			for (int c = 0; c < 5; c++)
				textures[c] = new Texture2D("car" + i + " " + colours[c]);
			cars.ref_Total_Cars.Player_Cars[i] = new Car_Selection_Handler.car_Types { car_name = "Car" + i, Car_Parent = car, car_Price = 500 * i, car_textures = textures };
			cars.car_bodies[i] = Node("Body", car).AddComponent<MeshRenderer>();
			// Each body starts painted with its first texture, the blue one; Host's show prints
			// the body's current texture.
			cars.car_bodies[i].materials = new[] { new Material("car" + i + " paint") { mainTexture = textures[0] } };
			cars.car_Controls_sprites[i] = new Sprite("car" + i + " controls");
		}
	}

	/// <summary>
	/// One map for every level: the car starts near the middle, passenger 0 is picked up east and
	/// dropped farther east, passenger 1 likewise west, and traffic circles to the south.
	/// </summary>
	static void GP()
	{
		GameObject canvas = Node("GameCanvas", null);
		GamePlayCanvasPanel panel = canvas.AddComponent<GamePlayCanvasPanel>();
		GameObject paused = Node("PausePanel", canvas, false);
		paused.AddComponent<PausePanel>();
		// One hidden PausePanel serves both as ref_gameStatusPanel[0] and as
		// Scene_Organiser.Game_Paused.
		panel.ref_gameStatusPanel = new[] { paused };
		loadingScene loading = Loading(canvas);
		// In GP the loading screen is marked as gameplay and names Main_Menu as the scene after
		// it.
		loading.isGamePlay = true;
		loading.next_Scene = "Main_Menu";
		panel.ref_LoadingScreen = loading.gameObject;
		// One counter, one distance text and one health bar, shared by all three cars below.
		Text counter = Label("Counter", canvas);
		Text distance = Label("Distance", canvas);
		Image health = Picture("Health", canvas).GetComponent<Image>();
		Node("Buttons", canvas).AddComponent<GPButtonsHandler>();

		Level_Organiser levels = Node("Levels", null).AddComponent<Level_Organiser>();
		levels.ref_level_Metas = new Level_Meta[5];
		for (int l = 0; l < 5; l++)
		{
			// Level roots start hidden, so no Level_Meta wakes at load.
			GameObject level = Node("Level" + (l + 1), levels.gameObject, false);
			Level_Meta meta = levels.ref_level_Metas[l] = level.AddComponent<Level_Meta>();
			meta.Drive_Time = Label("Time", level);
			meta.ref_level_Info = new Level_Meta.Level_Info
			{
				level_No = l + 1,
				ref_player_Starting_POS = new[] { Node("CarStart0", level).transform, Node("CarStart1", level, true, 0f, 10f).transform },
				ref_basic_Time = 60f + 30f * l,
				ref_Total_Passengers = new Level_Meta.Passenger_Info[2],
			};
			for (int p = 0; p < 2; p++)
			{
				float side = p == 0 ? 1f : -1f;
				// Every passenger bonus is 10; cash is 50 for passenger 0 and 75 for passenger 1.
				var info = meta.ref_level_Info.ref_Total_Passengers[p] = new Level_Meta.Passenger_Info { ref_passenger_Bonus = 10f, ref_Passenger_Cash = 50 + 25 * p };
				info.ref_passenger_Starting_POS = new Transform[2];
				info.ref_passenger_Dest_POS = new Transform[2];
				for (int s = 0; s < 2; s++)
				{
					// Positions for passenger 0: pickups at x 50 with z 0 and 50, drops at x 150
					// with the same z; passenger 1 mirrors them at -50 and -150.
					GameObject marker = Node("Passenger" + p + "Start" + s, level, true, 50f * side, 50f * s);
					// The pickup trigger, tagged start, is a child of the marker; the drop
					// trigger, tagged dest, is the destination object itself; both have radius 6.
					Body(Node("Trigger", marker, true, 50f * side, 50f * s), "start", 6f, true);
					info.ref_passenger_Starting_POS[s] = marker.transform;
					GameObject destination = Node("Passenger" + p + "Dest" + s, level, true, 150f * side, 50f * s);
					Body(destination, "dest", 6f, true);
					info.ref_passenger_Dest_POS[s] = destination.transform;
				}
			}
		}
		Mission_Organiser missions = Node("Missions", null).AddComponent<Mission_Organiser>();
		// The mission organiser holds this single Level_Organiser.
		missions.ref_Organiser = new[] { levels };

		GameObject organiser = Node("Scene_Organiser", null);
		Scene_Organiser scene = organiser.AddComponent<Scene_Organiser>();
		scene.ref_mission_organiser = missions;
		scene.ref_Cash_text = Label("Cash", canvas, "0$");
		scene.ref_Anim_Cash = Label("CashPopUp", canvas);
		scene.ref_Anim_Cash.gameObject.AddComponent<Animator>();
		scene.Game_Paused = paused;
		scene.Game_Completed = Node("Completed", canvas, false);
		scene.Game_Failed = Node("Failed", canvas, false);
		scene.Game_Failed.AddComponent<LevelFailedPanel>();
		GameObject dashboard = Node("Dashboard", canvas, false);
		scene.ref_selected_player = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three hidden cars, one per garage car, each a solid Player-tagged body with a
			// Rigidbody; Host's drive refuses one that is kinematic.
			GameObject car = scene.ref_selected_player[i] = Node("Car" + i, organiser, false);
			car.AddComponent<Rigidbody>();
			Body(car, "Player", 1.5f);
			Player_Handler driver = car.AddComponent<Player_Handler>();
			driver.counter_timer = counter;
			driver.ref_Player_distance_text = distance;
			driver.Health_Image = health;
			driver.dashboard = dashboard;
			// The Arrow has no collider, yet Host's show prints its position and facing.
			driver.Arrow = Node("Arrow", car);
			driver.passenger_Drop_position = Node("DropPoint", car, true, 4f, 0f);
			driver.firstCamera = Node("ChaseCamera", car).AddComponent<Camera>();
			// The cut-scene camera hangs under CameraParent, which carries the Animator.
			driver.camera_Parent = Node("CameraParent", car);
			driver.camera_Parent.AddComponent<Animator>();
			driver.secondCamera = Node("CutSceneCamera", driver.camera_Parent).AddComponent<Camera>();
			driver.inner_View_camera = Node("InsideCamera", car).AddComponent<Camera>();
			car.AddComponent<Color_Manager>();
			car.AddComponent<Vehicles_Lights_Handler>().v_lights = new[] { Node("HeadLight0", car).AddComponent<Light>(), Node("HeadLight1", car).AddComponent<Light>() };
		}
		// The holder is hidden, so the two passenger templates and their scripts stay asleep at
		// load.
		GameObject holder = Node("Passengers", organiser, false);
		scene.ref_passengers_types = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject passenger = scene.ref_passengers_types[i] = Node("Passenger" + i, holder);
			Body(passenger, "passenger", 0.5f);
			passenger.AddComponent<Animation>();
			Passenger_Controller rider = passenger.AddComponent<Passenger_Controller>();
			rider.ref_passenger_skin = Node("Skin", passenger);
			rider.Passenger_out_position = Node("OutPosition", passenger, true, 0f, 5f);
			rider.lets_Go_sound = new AudioClip("lets go");
			rider.thankyou_sound = new AudioClip("thank you");
			rider.money_Collect_sound = new AudioClip("money");
		}

		// Traffic starts at (-20, -100); its four waypoints trace a 40 × 40 square south of the
		// middle, and the last corner is the starting point.
		GameObject traffic = Node("TrafficCar", null, true, -20f, -100f);
		Body(traffic, "Untagged", 1.5f);
		traffic.AddComponent<Traffic_AI>().tyres = new[] { Node("Tyre0", traffic), Node("Tyre1", traffic), Node("Tyre2", traffic), Node("Tyre3", traffic) };
		hoMove mover = traffic.AddComponent<hoMove>();
		GameObject path = Node("TrafficPath", null);
		mover.waypoints = new[] { Node("Waypoint0", path, true, 20f, -100f).transform, Node("Waypoint1", path, true, 20f, -140f).transform, Node("Waypoint2", path, true, -20f, -140f).transform, Node("Waypoint3", path, true, -20f, -100f).transform };

		DayAndNightHandler dayAndNight = Node("DayAndNight", null).AddComponent<DayAndNightHandler>();
		dayAndNight.ref_bulding_materials = new DayAndNightHandler.Bulding_Materials[2];
		for (int i = 0; i < 2; i++)
		{
			// Each building's renderer holds this same Material object, so a texture set on
			// ref_material shows on that building; the buildings stand at (100, 100) and (100,
			// 130).
			var material = new Material("building" + i);
			dayAndNight.ref_bulding_materials[i] = new DayAndNightHandler.Bulding_Materials { ref_material = material, ref_bulding_textures = new DayAndNightHandler.Bulding_Textures { day_Texture = new Texture2D("building" + i + " day"), night_Texture = new Texture2D("building" + i + " night") } };
			Node("Building" + i, null, true, 100f, 100f + 30f * i).AddComponent<MeshRenderer>().materials = new[] { material };
		}
	}
}
