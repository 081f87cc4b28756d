/*
 * Plays through the level scene using the World helpers. Each test calls Start, enters a level
 * with Play, and moves simulated time and the car with Do commands such as "wait 0.5" and "drive x
 * z". It then checks scene objects, PlayerPrefs, Time.timeScale and the text gathered in Log. The
 * waits add up, so each check holds at a moment measured from Play; for example, J14 needs the
 * level still running at 59.6 s and failed at 60.1 s. Facing reduces a transform's heading to one
 * number, which the arrow checks compare against 0.99.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static World;

public class LevelTests
{
	/// <summary>
	/// Gives the cosine of the angle between the forward axis and the way to the point: their dot
	/// product divided by the way's length. Forward has unit length as long as the rotation stays a
	/// unit quaternion. Dead ahead gives 1, so the 0.99 bound allows about 8 degrees of error. A
	/// point at the transform's own position divides by zero, and the resulting NaN fails any &gt;
	/// comparison.
	/// </summary>
	static float Facing(Transform from, Vector3 to)
	{
		Vector3 way = to - from.position;
		Vector3 forward = from.forward;
		return (forward.x * way.x + forward.y * way.y + forward.z * way.z) / way.magnitude;
	}

	/// <summary>
	/// With two levels unlocked, Play(1, 2) leaves only the second Level_Meta active. The car must
	/// stand exactly on one of that level's start markers, since Vector3.Equals compares fields
	/// exactly. Passengers then appear one at a time.
	/// </summary>
	[Fact]
	public void J10_The_chosen_level_and_car_start_and_passengers_appear_apart()
	{
		Start();
		PlayerPrefs.SetInt("Mission1Levels", 2);
		Play(1, 2);
		Level_Meta[] metas = Find<Level_Organiser>().ref_level_Metas;
		Assert.True(metas[1].gameObject.activeSelf);
		Assert.False(metas[0].gameObject.activeSelf || metas[2].gameObject.activeSelf);
		Do("wait 0.1");
		Assert.Empty(Passengers());
		Assert.False(Game.ref_soundController.ref_AudioSourceBG.isPlaying);
		GameObject[] cars = Find<Scene_Organiser>().ref_selected_player;
		Assert.True(cars[0].activeSelf && !cars[1].activeSelf);
		Assert.Contains(metas[1].ref_level_Info.ref_player_Starting_POS, start => start.position.Equals(cars[0].transform.position));
		Do("wait 0.4");
		Assert.Single(Passengers());
		Do("wait 0.4");
		// Each of the first two passengers stands on the single start marker left active for it,
		// and none of its destination markers is shown before pickup.
		for (int i = 0; i < 2; i++)
		{
			Level_Meta.Passenger_Info info = metas[1].ref_level_Info.ref_Total_Passengers[i];
			Transform marker = Array.Find(info.ref_passenger_Starting_POS, at => at.gameObject.activeSelf);
			Assert.Single(info.ref_passenger_Starting_POS, at => at.gameObject.activeSelf);
			Assert.Equal(marker.position, Passengers()[i].transform.position);
			Assert.DoesNotContain(info.ref_passenger_Dest_POS, at => at.gameObject.activeSelf);
		}
	}

	[Fact]
	public void J11_The_arrow_points_at_the_nearest_passenger_then_at_the_destination()
	{
		Start();
		Play(1, 1);
		Do("wait 1");
		Passenger_Controller first = Passengers()[0];
		Vector3 at = first.transform.position;
		// The target lies 15 units from the passenger along x, on the side toward x = 0. A
		// passenger at x = 40 sends the car to x = 25 at the same z, so the label reads 15m.
		Do(string.Format(CultureInfo.InvariantCulture, "drive {0} {1}", at.x - 15f * Math.Sign(at.x), at.z), "wait 2.5");
		Assert.Same(first.gameObject, Car.Arrow_Target);
		Assert.True(Facing(Car.Arrow.transform, at) > 0.99f);
		Assert.Equal("15m", Car.ref_Player_distance_text.text);
		PickUp(first);
		Do("wait 0.5");
		Transform destination = first.ref_self_Dest_POS;
		Assert.True(Facing(Car.Arrow.transform, destination.position) > 0.99f);
		// The label is the distance cast to int, which truncates, so 37.8 units reads 37m.
		Assert.Equal((int)Vector3.Distance(Car.transform.position, destination.position) + "m", Car.ref_Player_distance_text.text);
	}

	/// <summary>
	/// Entering the marker starts a visible countdown and switches to the second camera. Leaving it
	/// hides the count and restores the first camera. Re-entering starts the count over, so pickup
	/// needs about four unbroken seconds inside.
	/// </summary>
	[Fact]
	public void J12_Four_seconds_in_the_marker_pick_the_passenger_up()
	{
		Start();
		Play(1, 1);
		Do("wait 1");
		Passenger_Controller rider = Passengers()[0];
		DriveTo(rider.transform);
		Do("wait 1");
		Assert.True(Car.counter_timer.enabled);
		Assert.InRange(int.Parse(Car.counter_timer.text), 2, 3);
		Assert.True(Car.secondCamera.enabled && !Car.firstCamera.enabled);
		Do("drive 0 0", "wait 0.1");
		Assert.False(Car.counter_timer.enabled);
		Assert.True(Car.firstCamera.enabled);
		DriveTo(rider.transform);
		Do("wait 3.9");
		Assert.False(Car.is_passenger_in);
		// At 4.1 s inside, the car is held and a drive command no longer moves it. The passenger
		// counts as picked only 1.5 s later, together with the destination marker, the voice line
		// and a non-kinematic Rigidbody.
		Do("wait 0.2");
		Vector3 held = Car.transform.position;
		Do("drive 0 0");
		Assert.Equal(held, Car.transform.position);
		Assert.False(rider.ref_passenger_picked);
		Do("wait 1.5");
		Assert.True(rider.ref_passenger_picked);
		Assert.True(rider.ref_self_Dest_POS.gameObject.activeSelf);
		Assert.Contains("sound: lets go", Log.ToString());
		Assert.False(Car.GetComponent<Rigidbody>().isKinematic);
		Do("wait 1");
		Assert.False(rider.ref_passenger_skin.activeSelf);
		Assert.True(Car.firstCamera.enabled && !Car.secondCamera.enabled);
	}

	/// <summary>
	/// Drop-off mirrors pickup. By 4.2 s in the destination, the fare shows in the cash text and
	/// the animated label and is saved in Gold. The level's basic time then stands 5.5 to 6 above
	/// the value read before the drive.
	/// </summary>
	[Fact]
	public void J13_Four_seconds_in_the_destination_pay_the_fare_and_the_bonus()
	{
		Start();
		Play(1, 1);
		Do("wait 1");
		Passenger_Controller rider = Passengers()[0];
		PickUp(rider);
		Do("wait 1.5");
		Level_Meta.Level_Info level = Find<Level_Meta>().ref_level_Info;
		float time = level.ref_basic_Time;
		DriveTo(rider.ref_self_Dest_POS);
		Do("wait 3");
		Assert.True(Car.secondCamera.enabled && !Car.firstCamera.enabled);
		Do("wait 1.2");
		Scene_Organiser scene = Find<Scene_Organiser>();
		int fare = rider.ref_self_Reward_Cash;
		Assert.Equal(fare + "$", scene.ref_Cash_text.text);
		Assert.True(scene.ref_Anim_Cash.enabled);
		Assert.Equal("" + fare, scene.ref_Anim_Cash.text);
		Assert.Equal(fare, PlayerPrefs.GetInt("Gold"));
		Assert.InRange(level.ref_basic_Time, time + 5.5f, time + 6f);
		Assert.True(rider.ref_passenger_skin.activeSelf);
		Do("wait 4.1");
		// This uses Object's == operator, which treats a destroyed object as null; Assert.Null
		// would fail because the reference itself is still set.
		Assert.True(rider == null);
		Assert.True(Car.firstCamera.enabled && !Car.secondCamera.enabled);
	}

	/// <summary>
	/// The count reads 58 at 1.1 s. Failure comes between 59.6 s and 60.1 s and stops the clock by
	/// setting timeScale to 0.
	/// </summary>
	[Fact]
	public void J14_The_time_counts_down_and_fails_the_level_at_zero()
	{
		Start();
		Play(1, 1);
		Do("wait 1.1");
		Level_Meta meta = Find<Level_Meta>();
		Assert.Equal("58", meta.Drive_Time.text);
		Do("wait 58.5");
		Assert.False(Find<Scene_Organiser>().Game_Failed.activeSelf);
		Do("wait 0.5");
		Assert.True(Find<Scene_Organiser>().Game_Failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// Each passenger is carried with the same waits as in J12 and J13. The completed panel and the
	/// saved Mission1Levels both arrive between 2.6 s and 3 s after the last drop-off.
	/// </summary>
	[Fact]
	public void J15_The_last_drop_off_completes_the_level_and_unlocks_the_next()
	{
		Start();
		Play(1, 1);
		Do("wait 1");
		foreach (Passenger_Controller rider in Passengers())
		{
			PickUp(rider);
			Do("wait 1.5");
			DriveTo(rider.ref_self_Dest_POS);
			Do("wait 4.2");
		}
		GameObject completed = Find<Scene_Organiser>().Game_Completed;
		Do("wait 2.6");
		Assert.False(completed.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Mission1Levels"));
		Do("wait 0.4");
		Assert.True(completed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1Levels"));
	}

	/// <summary>
	/// Only finishing the highest unlocked level raises Mission1Levels: level 2 of 3 leaves 3,
	/// while level 3 gives 4. A saved 9 is reported as 5, and finishing level 5 sets
	/// UnlockedMissions to 2. With mission 3 selected and all five of its levels open, neither
	/// count moves.
	/// </summary>
	[Fact]
	public void Game_Controller_unlocks_only_from_the_highest_level_and_the_last_opens_the_next_mission()
	{
		Start();
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2");
		PlayerPrefs.SetInt("Mission1Levels", 3);
		Game.selected_Level = 2;
		Game.unlockNextLevel();
		Assert.Equal(3, PlayerPrefs.GetInt("Mission1Levels"));
		Game.selected_Level = 3;
		Game.unlockNextLevel();
		Assert.Equal(4, Game.getAvailableLevels());
		PlayerPrefs.SetInt("Mission1Levels", 9);
		Assert.Equal(5, Game.getAvailableLevels());
		Game.selected_Level = 5;
		Game.unlockNextLevel();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedMissions"));
		PlayerPrefs.SetInt("UnlockedMissions", 3);
		Game.selected_Mission = 3;
		PlayerPrefs.SetInt("Mission3Levels", 5);
		Game.unlockNextLevel();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedMissions"));
		Assert.Equal(5, PlayerPrefs.GetInt("Mission3Levels"));
	}

	[Fact]
	public void J16_The_level_dialog_pauses_resumes_changes_camera_restarts_and_goes_home()
	{
		Start();
		PlayerPrefs.SetInt("Mission1Levels", 3);
		Play(1, 1);
		Do("wait 0.5", "Scene_Organiser.Game_Dialouge Pause");
		Scene_Organiser scene = Find<Scene_Organiser>();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(scene.Game_Paused.activeSelf);
		Assert.Contains("ad asked for", Log.ToString());
		Do("Scene_Organiser.Game_Dialouge Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(scene.Game_Paused.activeSelf);
		Do("Scene_Organiser.Game_Dialouge ChangeCamera", "wait 0.1");
		Assert.True(Car.inner_View_camera.enabled && Car.dashboard.activeSelf && !Car.firstCamera.enabled);
		Do("Scene_Organiser.Game_Dialouge ChangeCamera", "wait 0.1");
		Assert.True(Car.firstCamera.enabled && !Car.dashboard.activeSelf);
		Do("Scene_Organiser.Game_Dialouge Restart", "wait 0.1");
		Assert.Equal(1, Game.selected_Level);
		Assert.True(Find<Level_Organiser>().ref_level_Metas[0].gameObject.activeSelf);
		Do("Scene_Organiser.Game_Dialouge Home");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Restart rebuilds the scene, so Find returns a new canvas. Home keeps the loading screen up
	/// for at least 2 s, and Main_Menu is loaded by 2.4 s. The drive mode goes from steering to
	/// tilt and then to neither.
	/// </summary>
	[Fact]
	public void J16_The_canvas_and_drive_mode_buttons()
	{
		Start();
		Play(1, 1);
		Do("wait 0.5", "GamePlayCanvasPanel.ButtonClicked Pause", "wait 0.2");
		GamePlayCanvasPanel canvas = Find<GamePlayCanvasPanel>();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(canvas.ref_gameStatusPanel[0].activeSelf);
		Do("GamePlayCanvasPanel.ButtonClicked Resume", "wait 0.2");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(canvas.ref_gameStatusPanel[0].activeSelf);
		Assert.True(GPButtonsHandler.isSteering && !GPButtonsHandler.istilt);
		Do("GPButtonsHandler.ChangeDriveMode");
		Assert.True(GPButtonsHandler.istilt && !GPButtonsHandler.isSteering);
		Do("GPButtonsHandler.ChangeDriveMode");
		Assert.False(GPButtonsHandler.istilt || GPButtonsHandler.isSteering);
		Do("GamePlayCanvasPanel.ButtonClicked Pause", "wait 0.2", "GamePlayCanvasPanel.ButtonClicked Restart", "wait 0.2");
		Assert.NotSame(canvas, Find<GamePlayCanvasPanel>());
		Assert.Equal(1f, Time.timeScale);
		Do("GamePlayCanvasPanel.ButtonClicked Pause", "wait 0.2", "GamePlayCanvasPanel.ButtonClicked Home", "wait 2");
		Assert.True(Find<GamePlayCanvasPanel>().ref_LoadingScreen.activeSelf);
		Do("wait 0.4");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Play(1, 1);
		// After a second Play, ResetTime undoes the pause's timeScale of 0, and RestartButton
		// loads Main_Menu without a wait.
		Do("GamePlayCanvasPanel.ButtonClicked Pause", "wait 0.2", "GamePlayCanvasPanel.ResetTime");
		Assert.Equal(1f, Time.timeScale);
		Do("GPButtonsHandler.RestartButton");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void J17_Traffic_follows_its_path_and_stops_five_seconds_after_hitting_the_player()
	{
		Start();
		Play(1, 1);
		Do("wait 0.5");
		Traffic_AI traffic = Find<Traffic_AI>();
		Vector3 at = traffic.transform.position;
		Quaternion tyre = traffic.tyres[0].transform.rotation;
		Do("wait 0.5");
		Assert.True(Vector3.Distance(at, traffic.transform.position) > 2f);
		Assert.NotEqual(tyre, traffic.tyres[0].transform.rotation);
		at = traffic.transform.position;
		Do(string.Format(CultureInfo.InvariantCulture, "drive {0} {1}", at.x, at.z), "wait 0.1");
		at = traffic.transform.position;
		tyre = traffic.tyres[0].transform.rotation;
		Do("wait 4.5");
		Assert.Equal(at, traffic.transform.position);
		Assert.Equal(tyre, traffic.tyres[0].transform.rotation);
		Do("wait 1");
		Assert.NotEqual(at, traffic.transform.position);
	}

	/// <summary>
	/// The lights are on at 0.5 s, off at 1.5 s and on again at 2.5 s.
	/// </summary>
	[Fact]
	public void J18_The_car_lights_blink_once_a_second()
	{
		Start();
		Play(1, 1);
		Do("wait 0.5");
		Light[] lights = Car.GetComponent<Vehicles_Lights_Handler>().v_lights;
		Assert.True(lights[0].enabled && lights[1].enabled);
		Do("wait 1");
		Assert.False(lights[0].enabled || lights[1].enabled);
		Do("wait 1");
		Assert.True(lights[0].enabled && lights[1].enabled);
	}
}
