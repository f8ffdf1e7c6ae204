/*
 * Checks the splash and main menu by driving a freshly started player with wait and click
 * commands, then reading back scene objects, saved preferences and captured console output. Each
 * test begins at the splash, so preferences meant to shape the menu are set before ToMenu lets
 * three seconds pass. Click waits past each button's delay, Shown tests whether an object can be
 * found by name, and output holds every printed line, including the OpenURL lines that links
 * leave. Game_Controller and its Sound_Controller outlive the splash and are reached through
 * Sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 11: the splash and the main menu's screens and dialogs.</summary>
public class MenuTests : PlayerTest
{
	/// <summary>
	/// This is looked up afresh on each use, so it finds the Sound_Controller on whichever
	/// Game_Controller object exists in the current scene.
	/// </summary>
	static Sound_Controller Sound => Get<Sound_Controller> ("Game_Controller");

	[Fact]
	public void Splash_fills_the_bar_plays_its_sound_and_opens_the_menu_keeping_the_controllers ()
	{
		Do ("wait 1");
		// One second in, the bar must be between 0.3 and 0.8 full, neither empty nor done. Two
		// more seconds must then reach the menu scene.
		Assert.InRange (Get<Image> ("LoadingBar").fillAmount, 0.3f, 0.8f);
		Assert.True (Get<AudioSource> ("Splash").isPlaying);
		Do ("wait 2");
		Assert.Equal ("Main_MenuS 1", Application.loadedLevelName);
		Assert.NotNull (Get<Constants> ("Game_Controller"));
		// Same proves that the controller's reference is the very component found in the menu
		// scene, so the controllers came through the scene change.
		Assert.Same (Sound, Game_Controller.Instance.ref_soundController);
	}

	[Fact]
	public void Main_menu_plays_music_opens_its_dialogs_and_links_and_checks_the_connection ()
	{
		ToMenu ();
		Assert.True (Sound.ref_AudioSourceBG.isPlaying);
		Assert.True (Shown ("RemoveAds"));
		Click ("Setting");
		Assert.True (Shown ("SettingDialog"));
		Click ("OK", "FreeCoins");
		Assert.True (Shown ("VideoDialog"));
		// BACK in capitals is the video dialog's button, distinct from the screens' Back.
		Click ("BACK", "Daily_Reward", "RateUs", "Game_Featured");
		Assert.True (Shown ("DailyPanel"));
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.mainapp", output.ToString ());
		Assert.Contains ("id=com.example.featuredgame", output.ToString ());
		// The connection message must be absent right after the clicks and printed within eight
		// more seconds.
		Assert.DoesNotContain ("Not Connected!", output.ToString ());
		Do ("wait 8");
		Assert.Contains ("Not Connected!", output.ToString ());
	}

	[Fact]
	public void Remove_ads_button_is_hidden_only_when_ads_were_removed ()
	{
		// This is set before ToMenu so the menu already sees it as it opens.
		PlayerPrefs.SetInt ("removeAds", 1);
		ToMenu ();
		Assert.False (Shown ("RemoveAds"));
	}

	[Fact]
	public void Top_bar_moves_between_screens_swaps_exit_and_back_and_shows_gold_as_it_changes ()
	{
		PlayerPrefs.SetInt ("Gold", 150);
		ToMenu ();
		Assert.Equal ("150", TextOf ("Gold"));
		Click ("Store");
		Assert.True (Shown ("StoreScreen"));
		Assert.True (Shown ("Back") && !Shown ("Exit"));
		Click ("IAP");
		Assert.True (Shown ("IAPScreen"));
		Click ("Back", "Medkits", "Medkit1");
		// Worked: 150 gold less Medkit1's cost of 100 leaves 50. This is the same 100 that the
		// store test takes from 300.
		Assert.Equal ("50", TextOf ("Gold"));
		Click ("Back");
		// Back from the IAP screen returns to the store rather than the main menu, so the screens
		// go back one step at a time.
		Assert.True (Shown ("StoreScreen") && !Shown ("MainMenu"));
		// Continue closes the purchase dialog before Back can reach the menu.
		Click ("Continue", "Back", "MoreApps");
		Assert.True (Shown ("MainMenu") && Shown ("Exit") && !Shown ("Back"));
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Apps+Publisher", output.ToString ());
		Click ("Exit");
		Assert.True (Shown ("ExitDialog"));
	}

	[Fact]
	public void Screens_go_back_one_at_a_time_to_the_main_menu ()
	{
		ToMenu ();
		Click ("Play");
		Assert.True (Shown ("MissionScreen") && !Shown ("MainMenu"));
		Click ("Mission1");
		Assert.True (Shown ("LevelScreen"));
		Click ("Back");
		Assert.True (Shown ("MissionScreen") && !Shown ("LevelScreen"));
		Click ("Back");
		Assert.True (Shown ("MainMenu") && !Shown ("MissionScreen"));
	}

	[Fact]
	public void Settings_switch_sound_and_music_off_and_on_and_keep_the_sensitivity ()
	{
		ToMenu ();
		var fx = Sound.ref_AudioSourceFX;
		Click ("Setting", "Sound", "Music");
		Assert.Equal ("Off", Get<Image> ("Sound").sprite.name);
		Assert.Equal ("Off", Get<Image> ("Music").sprite.name);
		Assert.False (Sound.ref_AudioSourceBG.isPlaying);
		// The FX source is stopped by hand so that the later isPlaying checks show whether
		// switching sound back on starts it again.
		fx.Stop ();
		// The set command moves the slider directly, and the value must survive closing and
		// reopening the dialog.
		Do ("set Sensitivity 0.8");
		Click ("OK");
		Assert.False (fx.isPlaying);
		Assert.False (Shown ("SettingDialog"));
		Click ("Setting");
		Assert.Equal (0.8f, Get<Slider> ("Sensitivity").value);
		Click ("Sound", "Music");
		Assert.Equal ("On", Get<Image> ("Sound").sprite.name);
		Assert.True (Sound.ref_AudioSourceBG.isPlaying);
		Assert.True (fx.isPlaying);
	}

	[Fact]
	public void Missions_and_levels_beyond_the_saved_progress_are_locked ()
	{
		PlayerPrefs.SetInt ("UnlockedMissions", 2);
		// With two missions and three levels of mission 1 unlocked, Level3 is open and Level4
		// onward are locked. Mission2 has no saved level count, so its Level2 stays locked.
		PlayerPrefs.SetInt ("Mission1Levels", 3);
		ToMenu ();
		Click ("Play", "Mission1");
		Assert.True (Shown ("Level3") && !Shown ("LevelLock3") && Shown ("LevelLock4"));
		// Clickable really clicks, so a false result also means the click did nothing.
		Assert.False (Clickable ("Level4"));
		Assert.False (Clickable ("Level5"));
		Click ("Back", "Mission2");
		Assert.False (Clickable ("Level2"));
		// Choosing mission 2 is recorded on the controller.
		Assert.Equal (2, Game_Controller.Instance.selected_Mission);
	}

	[Fact]
	public void A_locked_mission_cannot_be_opened ()
	{
		ToMenu ();
		Click ("Play");
		Assert.True (Shown ("MissionLock2"));
		Assert.False (Clickable ("Mission2"));
	}

	[Fact]
	public void Level_click_shows_its_rewards_and_Next_loads_the_level ()
	{
		PlayerPrefs.SetInt ("Mission1Levels", 2);
		ToMenu ();
		Click ("Play", "Mission1");
		// Before any click, the rewards shown are the first level's 300 gold. Clicking Level2
		// changes them to 340 gold and 100 cash.
		Assert.Equal ("300", TextOf ("LevelGold"));
		Click ("Level2");
		Assert.Equal ("340", TextOf ("LevelGold"));
		Assert.Equal ("100", TextOf ("LevelCash"));
		Assert.Equal ("Hunt the sharks of level 2", TextOf ("LevelDescription"));
		// Selection swaps sprites: the clicked level shows Clicked and the other level returns to
		// Normal.
		Assert.Equal ("Clicked", Get<Image> ("Level2").sprite.name);
		Assert.Equal ("Normal", Get<Image> ("Level1").sprite.name);
		Click ("Next");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		// World1-2 matches the mission and level just chosen.
		Assert.True (Shown ("World1-2"));
	}

	[Fact]
	public void Store_buys_with_enough_gold_refuses_without_it_and_owns_every_weapon ()
	{
		PlayerPrefs.SetInt ("Gold", 300);
		ToMenu ();
		// With 300 gold, Medkit1 at 100 leaves 200 and raises the count from the starting one to
		// 2.
		Click ("Play", "Mission1", "Store", "Medkits", "Medkit1");
		Assert.Equal ("Congrats", TextOf ("PurchaseHeading"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal ("2", TextOf ("MedkitCount"));
		// Medkit2 is refused with 200 gold, so both the gold and the saved Madikit count stay
		// unchanged.
		Click ("Continue", "Medkit2");
		Assert.Equal ("Not Enough Cash", TextOf ("PurchaseHeading"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Madikit"));
		Click ("Video");
		Assert.True (Shown ("VideoDialog"));
		Click ("BACK", "GetCash");
		// GetCash on the purchase dialog opens the IAP screen and closes the dialog.
		Assert.True (Shown ("IAPScreen") && !Shown ("PurchaseDialog"));
		Click ("Back", "Weapons");
		// On a fresh start each of the three guns counts as owned: its button is disabled, its
		// Owned label is on and its saved flag is 1.
		for (int gun = 1; gun <= 3; gun++) {
			Assert.False (Get<Button> ("Gun" + gun).interactable);
			Assert.True (Get<Text> ("Gun" + gun + "Owned").enabled);
			Assert.Equal (1, PlayerPrefs.GetInt ("Weapon_Sub_Item" + gun));
		}
		Click ("UnlockLevel");
		Assert.Equal (2, PlayerPrefs.GetInt ("Mission1Levels"));
	}

	[Fact]
	public void Consuming_the_last_medkit_succeeds_and_none_left_fails ()
	{
		ToMenu ();
		var inventory = Get<Store_Inventroy> ("StoreInventory");
		// A fresh store holds one medkit, so the first consume succeeds and reaches 0, and a
		// second one returns false.
		Assert.True (inventory.Consume_Madikit ());
		Assert.Equal (0, inventory.Get_Madikit ());
		Assert.False (inventory.Consume_Madikit ());
	}

	[Fact]
	public void Free_coins_fail_with_no_ad_and_pay_100_gold_with_one ()
	{
		ToMenu ();
		Click ("FreeCoins");
		Assert.Equal ("Failed", TextOf ("VideoHeading"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
		Click ("BACK");
		Assert.False (Shown ("VideoDialog"));
		// Marking the rewarded video as loaded switches FreeCoins from failure to paying 100 gold.
		Get<GoogleMobileAdsDemoScript> ("Admob").rewardBasedVideo.loaded = true;
		Click ("FreeCoins");
		Assert.Equal ("Congrats", TextOf ("VideoHeading"));
		Assert.Equal ("100", TextOf ("Gold"));
	}

	[Fact]
	public void Exit_prompt_links_its_games_closes_on_NO_and_quits_on_YES ()
	{
		ToMenu ();
		Click ("Exit");
		Assert.Equal ("Game2", Get<Image> ("Game2").sprite.name);
		// The exit dialog shows the ad banner, and NO must hide it again.
		Assert.True (Get<GoogleMobileAdsDemoScript> ("Admob").bannerView.shown);
		Click ("Game2", "NO");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.game2", output.ToString ());
		Assert.False (Shown ("ExitDialog"));
		Assert.False (Get<GoogleMobileAdsDemoScript> ("Admob").bannerView.shown);
		Click ("Exit", "YES");
		// YES sets Engine.Quit.
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void Promotional_banner_shows_4_to_6_seconds_after_load_and_opens_its_link ()
	{
		ToMenu ();
		Do ("wait 1.5");
		// The banner is still hidden 1.5 seconds after the menu loads and is shown by 6 seconds.
		Assert.False (Get<Image> ("Banner").enabled);
		Do ("wait 4.5");
		Assert.True (Get<Image> ("Banner").enabled);
		Click ("Banner");
		Assert.Contains ("id=com.example.wild.animals.hunting.survival", output.ToString ());
	}
}
