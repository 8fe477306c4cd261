/*
 * End-to-end checks of the game's jobs. Each test starts the program with Player.Play and a
 * command string, continues with Run, and then asserts on scene names, static fields, saved prefs
 * and objects found by name. Calling Play again restarts the program, but static fields that Play
 * does not reset keep their values. Commands such as load, wait, tap, tapat, touch, enter and move
 * drive time and input. Host.opened, Host.labels and Host.quit are read back as the game's outward
 * effects.
 */
using UnityEngine;
using Xunit;
using static Player;

/// <summary>One short test a job of ../shared/JOBS.md, run from the start as its command line does.</summary>
public class JobTests
{
	[Fact]
	public void Music_plays_looping_and_goes_on_through_a_scene_load()
	{
		Play("wait 0.1");
		AudioSource music = Find("music").GetComponent<AudioSource>();
		Assert.Equal("music", music.clip.name);
		Assert.True(music.loop && music.isPlaying);
		Run("load levels wait 0.1");
		// Assert.Same checks that the same AudioSource instance survives loading the levels scene,
		// rather than a new object that happens to share the name.
		Assert.Same(music, Find("music").GetComponent<AudioSource>());
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void Settings_buttons_slide_in_before_a_tap_reaches_them()
	{
		// The tap at 589,82 lands one second in, before the buttons have slid into place, so the
		// scene stays settings. The home button reaches x 524.8 only after 2.8 seconds in all.
		Play("load settings wait 1 tapat 589 82");
		Assert.Equal("settings", Scene);
		Run("wait 1.8");
		Rect home = Find("home_button").guiTexture.GetScreenRect();
		Assert.Equal(524.8, home.x, 2);
		Assert.Equal(128, home.width);
		// Two taps on the sound icon first stop and then restart sounds.SoundSource, so the icon
		// toggles it.
		Run("tap soundicon");
		Assert.False(sounds.SoundSource.isPlaying);
		Run("tap soundicon");
		Assert.True(sounds.SoundSource.isPlaying);
		Run("tap upgrade");
		Assert.Equal("vehicleselection", Scene);
		// A fresh Play waits the full 2.8 seconds so the slide is finished before home is tapped.
		Play("load settings wait 2.8 tap home_button");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Level_row_opens_an_unlocked_level_through_the_loading_scene()
	{
		// With LevelsUnlocked at 3, Level4 is locked and its tap does nothing, so the scene stays
		// levels. Level1 passes its name through Levels.levelname and Loading.levelName before the
		// Level1 scene loads.
		Play("pref LevelsUnlocked 3 load levels wait 0.1 tap Level4");
		Assert.Equal("levels", Scene);
		Run("tap Level1");
		Assert.Equal("Level1", Levels.levelname);
		Assert.Equal("Level1", Loading.levelName);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void Loading_screen_fills_the_screen_and_loads_the_level()
	{
		Play("wait 0.1");
		// Loading.levelName is set before the loading scene loads, and that scene ends in the
		// level named here.
		Loading.levelName = "MR3DLevel-2";
		Run("load LoadingScene");
		GUITexture texture = Find("Loading").guiTexture;
		Run("wait 0.05");
		// The Loading texture's inset covers the whole 1280 by 720 screen, which is the width the
		// tests keep in Screen.width.
		Assert.Equal(new Rect(0, 0, 1280, 720), texture.pixelInset);
		Assert.Equal("MR3DLevel-2", Scene);
	}

	[Fact]
	public void Level_select_opens_an_unlocked_car_level()
	{
		// Same lock rule as the levels row: level4 is above the saved 3 and does nothing, while
		// level3 loads as MR3DLevel-3.
		Play("pref LevelsUnlocked 3 load levelselect wait 0.1 tap level4");
		Assert.Equal("levelselect", Scene);
		Run("tap level3");
		Assert.Equal("MR3DLevel-3", Loading.levelName);
		Assert.Equal("MR3DLevel-3", Scene);
	}

	[Fact]
	public void Car_gears_up_to_drive_and_down_to_reverse()
	{
		// Accelerating from rest puts the car in gear 1 with torque on the rear wheel only. Brake
		// then selects gear 0 with negative rear torque, and gear 0 is kept after the touch ends.
		Play("load MR3DLevel-1 wait 0.1 touch accelerate 0.1");
		JControlledCar car = Find("car").GetComponent<JControlledCar>();
		Assert.Equal(1, car.CurrentGear);
		Assert.True(Wheel("rear wheel").motorTorque > 0);
		Assert.Equal(0, Wheel("front wheel").motorTorque);
		Run("touch brake 0.1");
		Assert.Equal(0, car.CurrentGear);
		Assert.True(Wheel("rear wheel").motorTorque < 0);
		Run("wait 0.5");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void A_front_flip_shows_its_text_and_fireworks_for_two_seconds()
	{
		// The car is lifted 20 units so it stays in the air while turning right for 2.7 seconds.
		// At 130 degrees a second that is about 351 degrees, past the flip limit.
		Play("load MR3DLevel-1 wait 0.1 move car 0 20 0 touch right 2.7");
		Assert.Equal("Front Flip", Find("TextOnFlip").guiText.text);
		Assert.True(Find("FireWorks").particleSystem.isPlaying);
		// The fireworks are placed at the car's position at the moment of the flip. Waiting 2.1
		// seconds clears the text.
		Assert.Equal(Find("car").transform.position, Find("FireWorks").transform.position);
		Run("wait 2.1");
		Assert.Equal("", Find("TextOnFlip").guiText.text);
	}

	[Fact]
	public void Save_points_hold_the_car_through_a_reload_and_zones_last_three_seconds()
	{
		// Entering SavePoint shows its text for about two seconds and sets camer.savePoint1.
		// Dropping the car 20 units then puts it back at the save point, z 100, and SavePoint2
		// moves that spot to z 200.
		Play("load MR3DLevel-1 wait 0.1 enter car SavePoint");
		Assert.Equal("Save Point", Find("savePointText").guiText.text);
		Assert.True(camer.savePoint1);
		Run("wait 2.1");
		Assert.Equal("", Find("savePointText").guiText.text);
		Run("move car 0 -20 0 wait 0.1");
		Assert.Equal(new Vector3(0, 0.9f, 100), Find("car").transform.position);
		Run("enter car SavePoint2 move car 0 -20 0 wait 0.1");
		Assert.Equal(new Vector3(0, 0.9f, 200), Find("car").transform.position);
		// The circle and active zones each set a static flag, and both flags clear after three
		// seconds.
		Run("enter car circle enter car active");
		Assert.True(JControlledCar.iscirclepoint && JControlledCar.ispoint);
		Run("wait 3.1");
		Assert.False(JControlledCar.iscirclepoint || JControlledCar.ispoint);
		// After the destination and a load of level 2, the car starts at the origin again, so save
		// points do not carry into a new level.
		Run("enter car DestinationPoint wait 1.6 load MR3DLevel-2 wait 0.1");
		Assert.Equal(new Vector3(0, 0.9f, 0), Find("car").transform.position);
	}

	[Fact]
	public void Finishing_saves_the_next_level_and_falling_reloads()
	{
		// Reaching the destination one second into level 4 records totalSeconds as 1.
		// LevelComplete follows a second later, raising LevelsUnlocked to 5 and unlocking
		// ACHIEVEMENT_ID_4.
		Play("load MR3DLevel-4 wait 1 enter car DestinationPoint");
		Assert.Equal(1, JControlledCar.totalSeconds);
		Run("wait 1.1");
		Assert.Equal("LevelComplete", Scene);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_4" }, PlayGameServices.unlocked);
		// A saved 7 is not lowered to 5 by finishing level 4.
		Play("pref LevelsUnlocked 7 load MR3DLevel-4 wait 0.1 enter car DestinationPoint wait 1.1");
		Assert.Equal(7, PlayerPrefs.GetInt("LevelsUnlocked"));
		// Finishing level 10 goes to gameWin instead of LevelComplete.
		Play("load MR3DLevel-10 wait 0.1 enter car DestinationPoint wait 1.1");
		Assert.Equal("gameWin", Scene);
		// Dropping the car below level 2 reloads it at the start position.
		Play("load MR3DLevel-2 wait 0.1 move car 0 -16 5 wait 0.1");
		Assert.Equal(new Vector3(0, 0.9f, 0), Find("car").transform.position);
	}

	[Fact]
	public void Level_timer_counts_minutes_and_seconds()
	{
		// Worked example: 100 seconds gives roundedRestSeconds 100, split into 1 minute and 40
		// seconds.
		Play("load MR3DLevel-1 wait 100");
		Assert.Equal("MR3DLevel-1", camer.LevelName);
		Assert.Equal(100, camer.roundedRestSeconds);
		Assert.Equal(1, camer.displayMinutes);
		Assert.Equal(40, camer.displaySeconds);
	}

	[Fact]
	public void Pause_stops_time_and_its_buttons_close_reset_and_go_home()
	{
		// The tap at 1225,675 pauses the game, setting timeScale to 0 and showing the pause
		// screen. Tgame opens the first web view on moregames.html, and closebutton resumes play.
		Play("load MR3DLevel-1 wait 0.1 tapat 1225 675");
		Assert.Equal(0, Time.timeScale);
		Assert.True(JControlledCar.gamePause && Find("pauseScreen").activeInHierarchy);
		Run("wait 0.1 tap Tgame");
		Assert.True(WebViewTest.mee.webview.visible);
		Assert.EndsWith("moregames.html", WebViewTest.mee.webview.url);
		Run("tap closebutton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(JControlledCar.gamePause || Find("pauseScreen").activeInHierarchy);
		// Reset on the pause screen clears savePoint1 and returns the car to the start even after
		// a save point was entered.
		Run("move car 0 0.9 30 tapat 1225 675 wait 0.1 enter car SavePoint tap reset wait 0.1");
		Assert.False(camer.savePoint1);
		Assert.Equal(new Vector3(0, 0.9f, 0), Find("car").transform.position);
		Run("tapat 1225 675 wait 0.1 tap home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void A_head_hit_drops_the_rider_stops_the_fireworks_and_reloads()
	{
		// The flip plus 0.05 seconds puts the fireworks and text up. The rock is then moved next
		// to the head to cause the hit, which unparents the rider, gives it a rigidbody and plays
		// the falling animation.
		Play("load MR3DLevel-1 wait 0.1 move car 0 20 0 touch right 2.7 wait 0.05");
		Find("rock").transform.position = Find("head").transform.position + new Vector3(-1, 0.8f, 0);
		Run("wait 0.05");
		GameObject rider = Find("charwithanim");
		Assert.Null(rider.transform.parent);
		Assert.NotNull(rider.rigidbody);
		Assert.Equal("CharAnim_Falling", rider.animation.played);
		Assert.False(Find("FireWorks").activeInHierarchy || Find("FireWorks").particleSystem.isPlaying);
		Assert.Equal("", Find("TextOnFlip").guiText.text);
		// Reaching the destination 1.5 seconds after the hit does not complete the level. By 2.1
		// seconds the level has reloaded with the rider parented again.
		Run("enter car DestinationPoint wait 1.5");
		Assert.NotEqual("LevelComplete", Scene);
		Run("wait 0.6");
		Assert.NotNull(Find("charwithanim").transform.parent);
	}

	[Fact]
	public void Level_complete_shows_stars_by_score_and_play_goes_to_vehicle_selection()
	{
		// camer.startTime and savePoint1 are set before LevelComplete loads. With them, the second
		// star fades toward full, the third stays at half alpha and a single label shows 250. The
		// play button clears savePoint1.
		Play("wait 0.1");
		camer.startTime = 2.5f;
		camer.savePoint1 = true;
		Run("load LevelComplete wait 2.6");
		Assert.InRange(Find("LCstar2").guiTexture.color.a, 0.8f, 1);
		Assert.Equal(0.5f, Find("LCstar3").guiTexture.color.a);
		Assert.Equal(new[] { "250" }, Host.labels);
		Run("tap playbutton");
		Assert.True(VehSelection.cameFromLevelCompeter);
		Assert.False(camer.savePoint1);
		Assert.Equal("vehicleselection", Scene);
	}

	[Fact]
	public void Results_rate_the_time_add_the_score_and_unlock_the_next_level()
	{
		// Level 3 finished in 0:40 scores 1000, which added to the saved 500 gives 1500, shown as
		// two labels with all three stars lit. Play then unlocks level 4 and ACHIEVEMENT_ID_3 and
		// sets Levels.levelname to Level4.
		Play("pref Score 500 wait 0.1");
		JControlledCar.levelNumber = 3;
		camer.displayMinutes = 0;
		camer.displaySeconds = 40;
		Run("load gameWin wait 3.2");
		Assert.Equal(1000, gamewin.levelscore);
		Assert.Equal(1500, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, Find("LCstar3").guiTexture.color.a);
		Assert.Equal(new[] { "1000", "1500" }, Host.labels);
		Run("tap playbutton");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_3" }, PlayGameServices.unlocked);
		Assert.Equal("Level4", Levels.levelname);
		Assert.Equal("vehicleselection", Scene);
		// replay_btn loads Level4 directly and Homebtn goes to Menu. A saved 7 stays 7 after play.
		Play("load gameWin wait 2.5 tap replay_btn");
		Assert.Equal("Level4", Scene);
		Play("load gameWin wait 2.5 tap Homebtn");
		Assert.Equal("Menu", Scene);
		Play("pref LevelsUnlocked 7 load gameWin wait 2.5 tap playbutton");
		Assert.Equal(7, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void Play_games_starts_on_mobile_and_a_sign_in_is_kept()
	{
		// These static fields outlive a Play, so they are cleared first. The start plus signin
		// then sets the client id and marks the user as signed in.
		GSConfig.isSignG = false;
		PlayGameServices.clientId = null;
		Play("wait 0.1 signin");
		Assert.Equal("YOUR_GPG_CLIENT_ID", PlayGameServices.clientId);
		Assert.True(GSConfig.isSignG);
	}

	[Fact]
	public void Settings_file_gives_for_mobile_and_the_exit_page()
	{
		// Clearing the LoadXML fields and starting with no commands shows that the start alone
		// reads ForMobile and the exit page address.
		LoadXML.ForMobile = false;
		LoadXML.exitGame = "";
		Play("");
		Assert.True(LoadXML.ForMobile);
		Assert.Equal("http://example.com/exit", LoadXML.exitGame);
	}

	[Fact]
	public void More_games_link_opens_its_store_page()
	{
		// An http link carrying an id is turned into a market details link for the same id.
		Play("url webview http://example.com/apps?id=com.example.stuntbike");
		Assert.Equal(new[] { "market://details?id=com.example.stuntbike" }, Host.opened);
	}

	[Fact]
	public void Exit_page_shows_on_back_and_answers_its_links()
	{
		// Back opens the exit page in the second web view, and no hides it again. After that,
		// rateit, an id link and yes add their pages to Host.opened in order, and yes also quits.
		Play("key escape");
		Assert.True(WebViewTest.mee.webview2.visible && WebViewTest.ismoreGamesShowing);
		Assert.EndsWith("exit.html", WebViewTest.mee.webview2.url);
		Run("url webview2 exit?answer=no");
		Assert.False(WebViewTest.mee.webview2.visible || WebViewTest.ismoreGamesShowing);
		Run("url webview2 exit?answer=rateit url webview2 http://example.com/apps?id=com.example.stuntbike url webview2 exit?answer=yes");
		Assert.Equal(new[] { "market://details?id=YOUR_APP_ID", "market://details?id=com.example.stuntbike", "http://example.com/exit" }, Host.opened);
		Assert.True(Host.quit);
	}

	[Fact]
	public void Touch_bike_drives_by_gear_and_slows_without_input()
	{
		// With both wheels at 500 rpm, accelerating gives the rear wheel 15 / 0.63 torque in gear
		// 6 and puts the front mesh at (0, 0.4, 1). With no input 0.05 seconds later, the front
		// wheel gets -72 / 5. Touching left for 0.25 seconds tilts back 14 * 10 / 60, about 2.33
		// degrees.
		Play("load Level1 wait 0.1 rpm WheelR 500 rpm WheelF 500 touch accelerate 0.1");
		Assert.Equal(15 / 0.63f, Wheel("WheelR").motorTorque, 3);
		Assert.Equal(6, Find("bike").GetComponent<newbike1>().currentgear);
		Near(new Vector3(0, 0.4f, 1), Find("WFmesh").transform.position);
		Assert.False(newbike1.isair);
		Run("wait 0.05");
		Assert.Equal(-72 / 5f, Wheel("WheelF").motorTorque, 3);
		Run("touch left 0.25");
		Assert.Equal(360 - 14 * 10 / 60f, Find("bike").transform.eulerAngles.x, 2);
		Run("move bike 0 10 0 wait 0.05");
		Assert.True(newbike1.isair);
	}

	[Fact]
	public void Button_bike_accelerates_brakes_and_tilts_by_keys_in_the_air()
	{
		// The tap at 1050,84 brakes the rear wheel with 800 and no motor, while 900,84 drives the
		// front wheel with 15 / 2.7 and releases the brake. Holding w adds torque only once the
		// bike is lifted 5 units.
		Play("load bike wait 0.1 tapat 1050 84 wait 0.05");
		Assert.Equal(800, Wheel("WheelR").brakeTorque);
		Assert.Equal(0, Wheel("WheelR").motorTorque);
		Run("tapat 900 84 wait 0.05");
		Assert.Equal(15 / 2.7f, Wheel("WheelF").motorTorque, 3);
		Assert.Equal(0, Wheel("WheelR").brakeTorque);
		Run("hold w 0.1");
		Assert.Equal(Vector3.zero, Find("bike").rigidbody.addedTorque);
		Assert.False(newbikecopy.isair);
		Run("move bike 0 5 0 hold w 0.1");
		Assert.Equal(new Vector3(100, 0, 0), Find("bike").rigidbody.addedTorque);
		Assert.True(newbikecopy.isair);
	}

	[Fact]
	public void Brake_pad_press_brakes_the_rear_wheel()
	{
		// The pad brakes the rear wheel with 800 while newbikecopy.brake stays false.
		Play("load bike wait 0.1 tap pad");
		Assert.Equal(800, Wheel("WheelR").brakeTorque);
		Assert.False(newbikecopy.brake);
	}

	[Fact]
	public void Vehicle_2d_torque_moves_it_on_the_ground_and_only_turns_wheels_in_the_air()
	{
		// On the ground, SetTorque 1 gives the body an x velocity of 1 and spins wheel1 with (0,
		// 0, -100) under gravity -10. In the air, gravity becomes -50 and the velocity is
		// unchanged.
		Play("load vehicle2d wait 0.1 call vehicle SetTorque 1 wait 0.02");
		Assert.Equal(1, Find("vehicle").rigidbody.velocity.x);
		Assert.Equal(new Vector3(0, 0, -100), Find("wheel1").rigidbody.addedTorque);
		Assert.Equal(-10, Physics.gravity.y);
		Run("move vehicle 0 10 0 wait 0.05 call vehicle SetTorque 1");
		Assert.Equal(-50, Physics.gravity.y);
		Assert.Equal(1, Find("vehicle").rigidbody.velocity.x);
		// Turned 30 degrees and moving at -5, SetTorque -1 sets the x velocity to -10. Reset
		// brings the vehicle back to (0, 1, 0) with zero rotation.
		Run("move vehicle 5 1 0 turn vehicle 0 0 30 speed vehicle -5 0 0 wait 0.05 call vehicle SetTorque -1");
		Assert.Equal(-10, Find("vehicle").rigidbody.velocity.x);
		Run("set Vehicle2D.reset true wait 0.02");
		Near(new Vector3(0, 1, 0), Find("vehicle").transform.position);
		Near(Vector3.zero, Find("vehicle").transform.eulerAngles);
	}

	[Fact]
	public void Wheel_model_sits_on_the_ground_spins_and_hangs_in_the_air()
	{
		// At 100 rpm for 0.5 seconds, the front model sits at height 0.4 with z rotation 60.
		// Lifted 10 units, it hangs at 9.3 and isair is set.
		Play("load MR3DLevel-1 wait 0.1 rpm \"front wheel\" 100 wait 0.5");
		Transform model = Find("front model").transform;
		Assert.Equal(0.4f, model.position.y, 3);
		Assert.Equal(60, model.eulerAngles.z, 1);
		Assert.False(wheelalignment.isair);
		Run("move car 0 10 0 wait 0.05");
		Assert.Equal(9.3f, model.position.y, 3);
		Assert.True(wheelalignment.isair);
	}

	[Fact]
	public void Danger_light_shows_when_a_wheel_touches()
	{
		// A rock hitting the car body leaves the danger light off, while hitting the rear wheel
		// shows it at (0, 3, 400).
		Play("load MR3DLevel-1 wait 0.1 hit rock car");
		Assert.False(Find("dangerLight").activeInHierarchy);
		Run("hit rock \"rear wheel\"");
		Assert.True(Find("dangerLight").activeInHierarchy);
		Assert.Equal(new Vector3(0, 3, 400), Find("dangerLight").transform.position);
	}

	[Fact]
	public void Camera_trigger_sets_the_angle_flag()
	{
		// The flag is static, so it is cleared first. Only camTrigger sets it, not rock.
		tireCamSwitch.changeCamAngle = false;
		Play("load MR3DLevel-1 wait 0.1 hit \"front wheel\" rock");
		Assert.False(tireCamSwitch.changeCamAngle);
		Run("hit \"front wheel\" camTrigger");
		Assert.True(tireCamSwitch.changeCamAngle);
	}
}
