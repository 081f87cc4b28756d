/*
 * Drives the main menu scene through the World helpers. After Start, each test presses buttons
 * with Do commands named by class, method and argument, and lets simulated time pass with "wait".
 * It then checks screens, texts, sprite names and the values saved in PlayerPrefs. UIScreens are
 * read by index: 0 is the main menu, 1 the missions, 2 the levels and 3 the store. Several tests
 * go on into the level scene through Play, and one passes a file to Start so that saves outlive a
 * second Start.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

public class MainMenuTests
{
	/// <summary>
	/// Back on the main menu changes nothing. From deeper screens, each Back steps back one screen,
	/// and the top bar shows Exit only on the main menu and Back elsewhere.
	/// </summary>
	[Fact]
	public void J1_Play_opens_the_missions_and_Back_walks_back_with_the_top_bar_following()
	{
		Start();
		GameObject[] screens = Game.ref_UIScreens.ref_screens;
		TopBarUI top = Game.ref_TopBarUI;
		Assert.True(top.ExitButton.activeSelf);
		Do("TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(screens[0].activeSelf);
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2", "Mission_SelectionUI.ButtonClicked 1", "wait 0.2");
		Assert.True(screens[2].activeSelf);
		Assert.False(screens[0].activeSelf || screens[1].activeSelf);
		Assert.True(top.BackButton.activeSelf);
		Assert.False(top.ExitButton.activeSelf);
		Do("TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(screens[1].activeSelf);
		Assert.False(screens[2].activeSelf);
		Do("TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(screens[0].activeSelf);
		Assert.True(top.ExitButton.activeSelf);
		Assert.False(top.BackButton.activeSelf);
	}

	/// <summary>
	/// Opening the store twice keeps it once, so the next Back returns to the levels screen rather
	/// than the store, and the Back after that returns to the missions.
	/// </summary>
	[Fact]
	public void UIScreens_keeps_a_screen_once_and_not_the_one_reopened()
	{
		Start();
		GameObject[] screens = Game.ref_UIScreens.ref_screens;
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2", "Mission_SelectionUI.ButtonClicked 1", "wait 0.2", "TopBarUI.ButtonClicked Store", "wait 0.2", "TopBarUI.ButtonClicked Store", "wait 0.2", "TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(screens[2].activeSelf);
		Assert.False(screens[3].activeSelf);
		Do("TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(screens[1].activeSelf);
	}

	/// <summary>
	/// Music and sound are saved with 1 meaning off, and their buttons show sprites named on and
	/// off. The log is emptied before music is turned back on, so the later checks show that the
	/// click sound plays only once sound is on.
	/// </summary>
	[Fact]
	public void J2_Settings_flip_sound_and_music_and_keep_the_sensitivity()
	{
		Start();
		AudioSource music = Game.ref_soundController.ref_AudioSourceBG;
		Assert.True(music.isPlaying);
		Do("MainMenuUI.ButtonClicked Setting", "wait 0.2");
		Setting_Screen setting = Find<Setting_Screen>();
		Assert.Equal("on", setting.Music_btn.GetComponent<Image>().sprite.name);
		Do("Setting_Screen.ButtonClicked Music", "wait 0.2");
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicValue"));
		Assert.Equal("off", setting.Music_btn.GetComponent<Image>().sprite.name);
		Do("Setting_Screen.ButtonClicked Sound", "wait 0.2");
		Assert.Equal("off", setting.Sound_btn.GetComponent<Image>().sprite.name);
		Log.GetStringBuilder().Clear();
		Do("Setting_Screen.ButtonClicked Music", "wait 0.2");
		Assert.True(music.isPlaying);
		Assert.DoesNotContain("sound: click", Log.ToString());
		Do("Setting_Screen.ButtonClicked Sound", "wait 0.2");
		Assert.Contains("sound: click", Log.ToString());
		Do("slide 0.8", "Setting_Screen.ButtonClicked OK", "wait 0.2");
		Assert.False(setting.gameObject.activeSelf);
		// The slider is zeroed by hand, so reopening Settings must read 0.8 back from the save.
		setting.sensitivity_Slider.value = 0f;
		Do("MainMenuUI.ButtonClicked Setting", "wait 0.2");
		Assert.Equal(0.8f, setting.sensitivity_Slider.value);
	}

	/// <summary>
	/// Sensitivity defaults to 0.5. Each non-zero value tried here (5, -1, 7) ends as off.
	/// </summary>
	[Fact]
	public void Constants_save_on_as_0_and_off_as_1()
	{
		Start();
		Constants constants = Game.ref_Constants;
		Assert.Equal(0.5f, constants._Get_Sensitivity_Bar());
		constants._Set_Sound_Status(5);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
		constants._Set_Sound_Status(-1);
		Assert.False(constants._Get_Sound_Status());
		constants._Set_Music_Status(7);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicValue"));
		Assert.False(constants._Get_Music_Status());
	}

	/// <summary>
	/// The night image fills over time: under 0.2 at 0.2 s, 0.4 to 0.7 at 1.2 s, and full by 2.4 s.
	/// A level started afterwards uses the night texture for its first building material.
	/// </summary>
	[Fact]
	public void J3_ShiftMode_swaps_the_image_and_the_label_and_the_level_takes_night()
	{
		Start();
		MainMenuUI menu = Game.ref_MainMenuUI;
		Do("MainMenuUI.ButtonClicked ShiftMode", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("DayNight"));
		Assert.False(menu.DayMode.activeSelf);
		Assert.True(menu.NightMode.activeSelf);
		Assert.Equal("夜间模式", menu.modeText.text);
		Assert.InRange(menu.NightMode.GetComponent<Image>().fillAmount, 0.01f, 0.2f);
		Do("wait 1");
		Assert.InRange(menu.NightMode.GetComponent<Image>().fillAmount, 0.4f, 0.7f);
		Do("wait 1.2");
		Assert.True(menu.NightMode.GetComponent<Image>().fillAmount >= 1f);
		Play(1, 1);
		Do("wait 0.1");
		Assert.Equal("building0 night", Find<DayAndNightHandler>().ref_bulding_materials[0].ref_material.mainTexture.name);
	}

	[Fact]
	public void J4_Other_buttons_open_their_dialogs_and_addresses_and_ask_for_ads()
	{
		Start();
		MainMenuUI menu = Game.ref_MainMenuUI;
		Assert.True(menu.removeAdsButton.activeSelf);
		Do("MainMenuUI.ButtonClicked FreeCoins", "MainMenuUI.ButtonClicked Daily_Reward", "TopBarUI.ButtonClicked Exit", "wait 0.3");
		Assert.True(menu.Video_Dialouge.activeSelf && menu.Daily_Panel.activeSelf && menu.ExitDialouge.activeSelf);
		Do("MainMenuUI.ButtonClicked MoreApps", "MainMenuUI.ButtonClicked Game_Featured", "MainMenuUI.ButtonClicked Setting", "wait 0.2");
		Assert.Contains("open https://store.example/apps/dev?id=publisher", Log.ToString());
		Assert.Contains("open https://store.example/apps/details?id=com.example.featured", Log.ToString());
		Assert.Contains("ad asked for", Log.ToString());
		PlayerPrefs.SetInt("removeAds", 1);
		SceneManager.LoadScene("Main_Menu");
		Assert.False(Find<MainMenuUI>().removeAdsButton.activeSelf);
	}

	/// <summary>
	/// The top bar follows gold and gems without a wait, so 300 less 120 shows 180. The second
	/// Start on the same file reads the saves back, and one frame later the bar shows 180 again.
	/// </summary>
	[Fact]
	public void J5_The_top_bar_shows_every_change_at_once_and_saves_outlive_a_restart()
	{
		string saves = Path.GetTempFileName();
		Start(saves);
		Store_Inventroy inventory = Find<Store_Inventroy>();
		inventory.Set_Total_Gold(300);
		inventory.Set_Total_Gems(5);
		inventory.Consume_Total_Gold(120);
		Assert.Equal("180", Game.ref_TopBarUI.Gold_text.text);
		Assert.Equal("5", Game.ref_TopBarUI.Gems_Text.text);
		Start(saves);
		Do("wait 0.1");
		Assert.Equal("180", Game.ref_TopBarUI.Gold_text.text);
		File.Delete(saves);
	}

	/// <summary>
	/// Negative amounts change nothing: gold stays at 100, and gems and armor at 0. Medkits start
	/// at 1 and Set_Madikit adds to the count, so 1 + 1 allows two Consume_Madikit calls; the third
	/// returns false and leaves 0.
	/// </summary>
	[Fact]
	public void Store_Inventroy_never_lowers_with_a_negative_and_takes_the_last_kit()
	{
		Start();
		Store_Inventroy inventory = Find<Store_Inventroy>();
		inventory.Set_Total_Gold(100);
		inventory.Set_Total_Gold(-50);
		inventory.Consume_Total_Gold(-50);
		inventory.Set_Total_Gems(-5);
		inventory.Set_Armor(-5);
		Assert.Equal(100, inventory.Get_Total_Gold());
		Assert.Equal(0, inventory.Get_Total_Gems() + inventory.Get_Armor());
		Assert.Equal(1, inventory.Get_Madikit());
		inventory.Set_Madikit(1);
		Assert.True(inventory.Consume_Madikit() && inventory.Consume_Madikit());
		Assert.False(inventory.Consume_Madikit());
		Assert.Equal(0, inventory.Get_Madikit());
	}

	/// <summary>
	/// Missions 2 and 3 start locked. Without gold, mission 2 is refused. With 2500 gold, mission 3
	/// is still refused as locked, with nothing charged or saved. Mission 2 then costs 1000 (2500
	/// to 1500) and saves UnlockedMissions as 2, and a second click opens its levels.
	/// </summary>
	[Fact]
	public void J6_A_locked_mission_is_refused_without_gold_and_bought_with_it()
	{
		Start();
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2");
		Mission_SelectionUI missions = Game.ref_Mission_SelectionUI;
		Assert.False(missions.ref_total_missions[0].ref_lockImg.activeSelf);
		Assert.True(missions.ref_total_missions[1].ref_lockImg.activeSelf && missions.ref_total_missions[2].ref_lockImg.activeSelf);
		Do("Mission_SelectionUI.ButtonClicked 2", "wait 0.2");
		Assert.Equal("Not enough Coins", missions.ref_heading.text);
		Assert.True(missions.ref_popUP.activeSelf);
		Do("Mission_SelectionUI.Disable_POPUP");
		Assert.False(missions.ref_popUP.activeSelf);
		Find<Store_Inventroy>().Set_Total_Gold(2500);
		Do("Mission_SelectionUI.ButtonClicked 3", "wait 0.2");
		Assert.Equal("Mission Locked", missions.ref_heading.text);
		Assert.Equal(2500, PlayerPrefs.GetInt("Gold"));
		Assert.False(PlayerPrefs.HasKey("UnlockedMissions"));
		Do("Mission_SelectionUI.ButtonClicked 2", "wait 0.2");
		Assert.Equal("Congratulation", missions.ref_heading.text);
		Assert.False(missions.ref_total_missions[1].ref_lockImg.activeSelf);
		Assert.Equal(1500, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedMissions"));
		Do("Mission_SelectionUI.ButtonClicked 2", "wait 0.2");
		Assert.Equal(2, Game.selected_Mission);
		Assert.True(Game.ref_UIScreens.ref_screens[2].activeSelf);
	}

	/// <summary>
	/// A saved count of 9 still unlocks and selects mission 3, the last one.
	/// </summary>
	[Fact]
	public void Mission_SelectionUI_clamps_a_saved_count_past_the_missions()
	{
		Start();
		PlayerPrefs.SetInt("UnlockedMissions", 9);
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2", "Mission_SelectionUI.ButtonClicked 3", "wait 0.2");
		Assert.False(Game.ref_Mission_SelectionUI.ref_total_missions[2].ref_lockImg.activeSelf);
		Assert.Equal(3, Game.selected_Mission);
	}

	[Fact]
	public void J7_An_open_level_loads_the_missions_scene_two_seconds_later_with_its_bar()
	{
		Start();
		PlayerPrefs.SetInt("Mission1Levels", 2);
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2", "Mission_SelectionUI.ButtonClicked 1", "wait 0.2");
		Level_SelectionUI levels = Game.ref_Level_SelectionUI;
		Assert.False(levels.ref_total_levels[1].ref_lockImg.activeSelf);
		Assert.True(levels.ref_total_levels[2].ref_lockImg.activeSelf);
		Do("Level_SelectionUI.ButtonClicked 3", "wait 0.2");
		Assert.False(levels.ref_LoadingScreen.activeSelf);
		Do("Level_SelectionUI.ButtonClicked 2", "wait 0.2");
		Image bar = levels.ref_LoadingScreen.GetComponent<loadingScene>().ref_Loadig_Bar.GetComponent<Image>();
		float start = Time.time;
		while (Application.loadedLevelName == "Main_Menu")
		{
			Assert.Equal(0f, bar.fillAmount);
			Do("wait 0.0333");
		}
		Assert.Equal(0.9f, bar.fillAmount);
		Assert.InRange(Time.time - start, 1.9f, 2.2f);
		Assert.Equal(2, Game.selected_Level);
		Assert.Equal("GP", Application.loadedLevelName);
	}

	/// <summary>
	/// The store opens on panel 1, where the first item costs 200 and saves Pistol as 1; its button
	/// is then disabled and marked equipped. On panel 0, the first item adds a medkit (1 to 2), and
	/// the second is refused with 150 left. Panel button 2 with level 1 selected saves
	/// Mission1Levels as 2.
	/// </summary>
	[Fact]
	public void J8_The_store_sells_items_and_weapons_and_shows_the_result()
	{
		Start();
		Do("TopBarUI.ButtonClicked Store", "wait 0.2");
		Store_ScreenUI store = Game.ref_Store_ScreenUI;
		Store_Inventroy inventory = Find<Store_Inventroy>();
		Assert.True(store.ref_Pannles[1].activeSelf && Game.ref_UIScreens.ref_screens[3].activeSelf);
		Assert.False(store.ref_Pannles[0].activeSelf);
		inventory.Set_Total_Gold(350);
		Do("Store_ScreenUI.SubItemClicked 0", "wait 0.2");
		Assert.Equal("Congrats", store.PurchaseDialougeHeading.text);
		Assert.Equal(150, inventory.Get_Total_Gold());
		Assert.Equal(1, PlayerPrefs.GetInt("Pistol"));
		Store_Inventroy.Inventory_subTypes pistol = inventory.ref_Inventory_Types[1].ref_Inventory_Sub_Types[0];
		Assert.False(pistol.ref_obj.interactable);
		Assert.True(pistol.equipped_text.enabled);
		Do("TopBarUI.ButtonClicked Back", "wait 0.2");
		Assert.True(Game.ref_UIScreens.ref_screens[3].activeSelf);
		Do("Store_ScreenUI.BasicButtonClicked Cancel", "wait 0.2", "Store_ScreenUI.ButtonClicked 0", "wait 0.2");
		Assert.False(store.IsPurchaseSuccessDialouge.activeSelf);
		Assert.True(store.ref_Pannles[0].activeSelf);
		Do("Store_ScreenUI.SubItemClicked 0", "wait 0.2");
		Assert.Equal(2, inventory.Get_Madikit());
		Do("Store_ScreenUI.SubItemClicked 1", "wait 0.2");
		Assert.Equal("Not Enough Cash", store.PurchaseDialougeHeading.text);
		Assert.True(store.not_Enough_Cash_Dialouge_Btns.activeSelf);
		Assert.Equal(2, inventory.Get_Madikit());
		Do("Store_ScreenUI.BasicButtonClicked Video", "wait 0.2");
		Assert.True(store.Video_Dialouge.activeSelf);
		Do("Store_ScreenUI.BasicButtonClicked Store", "wait 0.2");
		Assert.True(Game.ref_UIScreens.ref_screens[4].activeSelf);
		Game.selected_Level = 1;
		Do("TopBarUI.ButtonClicked Store", "wait 0.2", "Store_ScreenUI.ButtonClicked 2", "wait 0.2");
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1Levels"));
	}

	/// <summary>
	/// Of 1000 gold only 500 is taken, and the second purchase shows no success dialog.
	/// </summary>
	[Fact]
	public void A_weapon_bought_twice_is_charged_once()
	{
		Start();
		Do("TopBarUI.ButtonClicked Store", "wait 0.2");
		Find<Store_Inventroy>().Set_Total_Gold(1000);
		Do("Store_ScreenUI.SubItemClicked 1", "wait 0.2", "Store_ScreenUI.BasicButtonClicked Cancel", "wait 0.2", "Store_ScreenUI.SubItemClicked 1", "wait 0.2");
		Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
		Assert.False(Game.ref_Store_ScreenUI.IsPurchaseSuccessDialouge.activeSelf);
	}

	/// <summary>
	/// Next shows car 1 at 500. With 600 gold, Buy leaves 100, saves car1 as 1 and hides Buy, and
	/// Red paints the body. The level then shows car 1 alone and logs its colour as 2.
	/// </summary>
	[Fact]
	public void J9_The_garage_buys_and_paints_a_car_that_goes_into_the_level()
	{
		Start();
		Car_Selection_Handler garage = Game.ref_Car_Selection_Handler;
		Find<Store_Inventroy>().Set_Total_Gold(600);
		Do("Car_Selection_Handler.Click_Button Next");
		Assert.True(garage.ref_Total_Cars.Player_Cars[1].Car_Parent.activeSelf);
		Assert.False(garage.ref_Total_Cars.Player_Cars[0].Car_Parent.activeSelf);
		Assert.Equal("car1 controls", garage.car_controls_Image.sprite.name);
		Assert.Equal("500", garage.car_Price_text.text);
		Assert.True(garage.buy_Button.activeSelf);
		Do("Car_Selection_Handler.Click_Button Buy", "Car_Selection_Handler.Color_Click Red", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
		Assert.False(garage.buy_Button.activeSelf);
		Assert.Equal("car1 red", garage.car_bodies[1].materials[0].mainTexture.name);
		Play(1, 1);
		Do("wait 0.1");
		GameObject[] cars = Find<Scene_Organiser>().ref_selected_player;
		Assert.True(cars[1].activeSelf);
		Assert.False(cars[0].activeSelf || cars[2].activeSelf);
		Assert.Contains("car color is 2", Log.ToString());
	}

	/// <summary>
	/// Back stops at car 0 and a third Next stops at car 2. Buy with no gold saves nothing and
	/// keeps the button.
	/// </summary>
	[Fact]
	public void The_garage_stops_at_its_ends_and_sells_nothing_without_gold()
	{
		Start();
		Car_Selection_Handler garage = Game.ref_Car_Selection_Handler;
		Do("Car_Selection_Handler.Click_Button Back");
		Assert.Equal(0, garage.ref_active_Car_no);
		Do("Car_Selection_Handler.Click_Button Next", "Car_Selection_Handler.Click_Button Next", "Car_Selection_Handler.Click_Button Next", "Car_Selection_Handler.Click_Button Buy");
		Assert.Equal(2, garage.ref_active_Car_no);
		Assert.True(garage.ref_Total_Cars.Player_Cars[2].Car_Parent.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
		Assert.True(garage.buy_Button.activeSelf);
	}
}
