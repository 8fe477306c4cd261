/*
 * Checks the limits behind the jobs through the same Play and Run commands: screen scaling, lock
 * and paging rules, score thresholds, achievement and unlock rules, gear, tilt and dust
 * thresholds, flip angles, store link filtering and bike and 2D vehicle physics.
 */
using UnityEngine;
using Xunit;
using static Player;

/// <summary>The rules, branches and limits that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void Textures_are_sized_against_the_page_from_the_screen_width()
	{
		// A 1280 width gives 5 and 20, which are 1280 / 256 and 1280 / 64. At half width, the
		// upgrade texture is 64 by 32.
		guiControl.buttoncalculations(256, 64, 1280, 480);
		Assert.Equal(5, guiControl.ydashval);
		Assert.Equal(20, guiControl.zval);
		// Screen.width is shared static state, so finally restores 1280 for the other tests.
		Screen.width = 640;
		try
		{
			Play("load settings wait 0.05");
			Assert.Equal(new Rect(0, 0, 64, 32), Find("upgrade").guiTexture.pixelInset);
		}
		finally
		{
			Screen.width = 1280;
		}
	}

	[Theory]
	[InlineData("levels", 0)]
	[InlineData("levels", 5)]
	[InlineData("levels", 10)]
	[InlineData("levelselect", 0)]
	[InlineData("levelselect", 5)]
	[InlineData("levelselect", 10)]
	public void Locks_hide_up_to_the_saved_level(string scene, int saved)
	{
		// Lock n is active exactly when n is above the saved count. Saved 5 shows lock6 to lock10,
		// saved 0 shows all nine, and saved 10 shows none.
		Play("pref LevelsUnlocked " + saved + " load " + scene + " wait 0.05");
		for (int n = 2; n <= 10; n++)
			Assert.Equal(n > saved, Find("lock" + n).activeInHierarchy);
	}

	[Fact]
	public void Level_row_pages_35_a_step_three_steps_at_most_and_home_goes_to_the_menu()
	{
		Play("load levels wait 0.1");
		Transform row = Find("Levels").transform;
		// Four right taps move only three steps of -35, stopping at -105. One left tap goes back
		// to -70, and two more reach 0.
		for (int step = 1; step <= 4; step++)
			Run("tapat 1150 330 wait 0.6");
		Assert.Equal(-105, row.position.x, 3);
		Run("tapat 100 330 wait 0.6");
		Assert.Equal(-70, row.position.x, 3);
		Run("tapat 100 330 wait 0.6 tapat 100 330 wait 0.6");
		Assert.Equal(0, row.position.x);
		Run("tap home");
		Assert.Equal("Menu", Scene);
	}

	[Theory]
	[InlineData(7, 0, 50, 1000)]
	[InlineData(7, 0, 51, 500)]
	[InlineData(7, 1, 0, 200)]
	[InlineData(8, 1, 50, 1000)]
	[InlineData(8, 1, 51, 500)]
	[InlineData(8, 2, 0, 200)]
	public void Results_rate_the_time_with_a_minute_more_from_level_8(int level, int minutes, int seconds, int score)
	{
		// Up to level 7, 0:50 scores 1000, 0:51 scores 500 and 1:00 scores 200, and from level 8
		// each limit is a minute later. Stars follow the score: 3 for 1000, 2 for 500, otherwise
		// 1, and a lit star has alpha 1.
		Play("wait 0.05");
		JControlledCar.levelNumber = level;
		camer.displayMinutes = minutes;
		camer.displaySeconds = seconds;
		Run("load gameWin wait 2.7");
		Assert.Equal(score, gamewin.levelscore);
		int stars = score == 1000 ? 3 : score == 500 ? 2 : 1;
		for (int i = 1; i <= 3; i++)
			Assert.Equal(i <= stars, Find("LCstar" + i).guiTexture.color.a == 1);
	}

	[Theory]
	[InlineData(1, null)]
	[InlineData(2, "ACHIEVEMENT_ID_1")]
	[InlineData(11, "ACHIEVEMENT_ID_10")]
	[InlineData(12, null)]
	public void An_achievement_for_each_saved_level_from_2_to_11(int saved, string achievement)
	{
		// A saved n from 2 to 11 unlocks ACHIEVEMENT_ID_(n - 1), while 1 and 12 unlock nothing.
		Play("wait 0.05 pref LevelsUnlocked " + saved + " call playgames checkAchievments");
		Assert.Equal(achievement == null ? new string[0] : new[] { achievement }, PlayGameServices.unlocked);
	}

	[Fact]
	public void Finishing_never_lowers_a_higher_saved_level()
	{
		// Finishing level 4 with 7 saved still shows LevelComplete, but it neither lowers the save
		// nor unlocks an achievement.
		Play("pref LevelsUnlocked 7 load MR3DLevel-4 wait 0.1 enter car DestinationPoint wait 1.1");
		Assert.Equal("LevelComplete", Scene);
		Assert.Equal(7, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Empty(PlayGameServices.unlocked);
	}

	[Fact]
	public void Automatic_gears_follow_motor_rpm_and_reverse_brakes_a_forward_roll()
	{
		// Rear rpm 1000 shifts up to gear 2, and 100 shifts back to 1. Braking while rolling
		// forward selects gear 0 but applies 300 brake torque and no motor torque.
		Play("load MR3DLevel-1 wait 0.1 touch accelerate 0.1 rpm \"rear wheel\" 1000 touch accelerate 0.1");
		JControlledCar car = Find("car").GetComponent<JControlledCar>();
		Assert.Equal(2, car.CurrentGear);
		Run("rpm \"rear wheel\" 100 wait 0.05");
		Assert.Equal(1, car.CurrentGear);
		Run("touch brake 0.1");
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(300, Wheel("rear wheel").brakeTorque);
		Assert.Equal(0, Wheel("rear wheel").motorTorque);
	}

	[Fact]
	public void Keys_shift_toggle_automatic_and_cycle_the_drive_clearing_torques()
	{
		// g turns automatic off, and two page ups with one page down leave gear 1. Each t moves
		// the drive on from Front to All to Back, and front drive takes the rear wheel's torque
		// away.
		Play("load MR3DLevel-1 wait 0.1 key g key \"page up\" key \"page up\" key \"page down\"");
		JControlledCar car = Find("car").GetComponent<JControlledCar>();
		Assert.False(car.automatic);
		Assert.Equal(1, car.CurrentGear);
		Run("touch accelerate 0.1 key t");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		Assert.Equal(0, Wheel("rear wheel").motorTorque);
		Run("key t");
		Assert.Equal(JWheelType.All, car.wheelDrive);
		Run("key t");
		Assert.Equal(JWheelType.Back, car.wheelDrive);
	}

	[Fact]
	public void Tilt_turns_30_degrees_a_second_on_the_ground_and_130_in_the_air()
	{
		// On the ground, 0.25 seconds left tilts back 14 * 30 / 60 = 7 degrees, read as 353. In
		// the air, 0.25 seconds right tilts 14 * 130 / 60, about 30.3 degrees.
		Play("load MR3DLevel-1 wait 0.1 touch left 0.25");
		Transform car = Find("car").transform;
		Assert.Equal(360 - 14 * 30 / 60f, car.eulerAngles.x, 1);
		Assert.Equal("CharAnim_Back", Find("charwithanim").animation.played);
		Run("wait 0.05");
		Assert.Equal("CharAnim_Back2", Find("charwithanim").animation.played);
		Run("turn car 0 0 0 move car 0 20 0 touch right 0.25");
		Assert.Equal(14 * 130 / 60f, car.eulerAngles.x, 1);
		Assert.Equal("CharAnim_Front", Find("charwithanim").animation.played);
	}

	[Fact]
	public void Dust_shows_only_on_the_ground_above_2_units_a_second()
	{
		// Dust emits at 2.5 units a second but not at 2, and never while the car is in the air.
		Play("load MR3DLevel-1 wait 0.1 speed car 0 0 2 wait 0.05");
		ParticleSystem dust = Find("Particle SystemDust2_R").particleSystem;
		Assert.False(dust.enableEmission);
		Run("speed car 0 0 2.5 wait 0.05");
		Assert.True(dust.enableEmission);
		Run("move car 0 20 0 wait 0.05");
		Assert.False(dust.enableEmission);
	}

	[Fact]
	public void A_flip_counts_only_past_340_degrees()
	{
		// 2.6 seconds at 130 degrees a second is about 338 degrees, short of 340, so no text
		// shows. Another 0.1 seconds passes the limit and Back Flip appears.
		Play("load MR3DLevel-1 wait 0.1 move car 0 20 0 touch left 2.6");
		Assert.Equal("", Find("TextOnFlip").guiText.text);
		Run("touch left 0.1");
		Assert.Equal("Back Flip", Find("TextOnFlip").guiText.text);
	}

	[Fact]
	public void Store_links_need_an_id_longer_than_8_and_yes_quits_without_an_exit_page()
	{
		// com.a.b has only 7 characters and the second link has no id, so neither opens anything.
		// With an empty exit page, yes quits without opening a page.
		Play("url webview x?id=com.a.b url webview http://example.com/ url webview2 x?id=com.a.b");
		Assert.Empty(Host.opened);
		LoadXML.exitGame = "";
		Run("url webview2 exit?answer=yes");
		Assert.Empty(Host.opened);
		Assert.True(Host.quit);
	}

	[Fact]
	public void Bike_gears_shift_by_engine_rpm()
	{
		// WheelF 20 and WheelR 40 give gear 5, and forcing engrpm to 40 drops the bike to gear 3.
		Play("load Level1 wait 0.1 rpm WheelF 20 rpm WheelR 40 wait 0.05");
		newbike1 bike = Find("bike").GetComponent<newbike1>();
		Assert.Equal(5, bike.currentgear);
		bike.engrpm = 40;
		Run("wait 0.05");
		Assert.Equal(3, bike.currentgear);
	}

	[Fact]
	public void Vehicle_2d_locks_its_wheels_caps_its_speed_tilts_and_resets()
	{
		// StepOnBrake freezes both wheels and ReleaseWheels frees them. SetTilt 1 adds (0, 0,
		// -50), a speed of 30 is capped at 13, and reset puts the vehicle at rest at (0, 1, 0).
		Play("load vehicle2d wait 0.1 call vehicle StepOnBrake");
		Rigidbody body = Find("vehicle").rigidbody;
		Assert.True(Find("wheel1").rigidbody.freezeRotation && Find("wheel2").rigidbody.freezeRotation);
		Run("call vehicle ReleaseWheels call vehicle SetTilt 1");
		Assert.False(Find("wheel1").rigidbody.freezeRotation || Find("wheel2").rigidbody.freezeRotation);
		Assert.Equal(new Vector3(0, 0, -50), body.addedTorque);
		Run("speed vehicle 30 0 0 wait 0.05");
		Assert.Equal(13, body.velocity.magnitude, 3);
		Run("move vehicle 5 3 0 set Vehicle2D.reset true wait 0.05");
		Assert.Equal(new Vector3(0, 1, 0), Find("vehicle").transform.position);
		Assert.Equal(Vector3.zero, body.velocity);
	}
}
