using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Status = Movement_Test.enemyStatus;

/// <summary>Jobs 12 to 22: a level, reached from the menu as a person does.</summary>
public class GameTests : PlayerTest
{
	/// <summary>
	/// Game_Controller.Instance is read on each use, so after a restart or a scene load this gives
	/// the current UIController.
	/// </summary>
	static UIController UI => Game_Controller.Instance.ref_UIController;

	[Fact]
	public void Level_start_sets_the_world_oxygen_texts_ground_and_runs_the_tutorial ()
	{
		// Level 3 is unlocked first so that the level selection offers it.
		PlayerPrefs.SetInt ("Mission1Levels", 3);
		ToLevel (1, 3);
		Assert.True (Shown ("World1-3") && !Shown ("World1-1"));
		Assert.Equal (120, UI.oxygen_Value);
		Assert.Equal ("Sand3", Get<MeshRenderer> ("Ground").material.mainTexture.name);
		Assert.True (Get<AmplifyColorEffect> ("MainCamera").enabled);
		Assert.True (Shown ("MoveTut") && !Shown ("HUD") && !Shown ("Skip"));
		StartPlaying ();
		Assert.Equal ("Level 3", TextOf ("LevelText"));
		// Across these tests a level has one more enemy than its number: level 1 ends after two
		// kills, level 2 after three, level 3 shows four and level 5 ends after six.
		Assert.Equal (" / 4", TextOf ("TotalEnemies"));
		Assert.True (Shown ("HUD") && Shown ("MovingPlayer") && !Shown ("StartPopup"));
	}

	[Fact]
	public void Tutorial_shows_on_the_second_run_but_not_the_third ()
	{
		PlayerPrefs.SetInt ("Game_Count", 2);
		ToLevel (1, 1);
		Assert.True (Shown ("MoveTut"));
		StartPlaying ();
		// The restart is the third run, so Skip shows in place of the tutorial.
		Click ("Pause", "PauseRestart");
		Assert.True (Shown ("Skip") && !Shown ("MoveTut"));
	}

	[Fact]
	public void Waves_spawn_an_enemy_a_second_at_the_start_points_and_the_next_follows_the_kills ()
	{
		PlayerPrefs.SetInt ("Mission1Levels", 2);
		ToLevel (1, 2);
		StartPlaying ();
		// The first enemy appears after about a second at Spawn1 and the second a second later;
		// each takes the patrol, hiding and decoy points numbered after its spawn point.
		Do ("wait 1.1");
		var first = Assert.Single (LiveEnemies ());
		Assert.InRange (Vector3.Distance (first.transform.position, GameObject.Find ("Spawn1").transform.position), 0, 1);
		Assert.Equal (new[] { "Patrol1", "Patrol1-1", "Patrol1-2" }, first.ref_Petroling_POS.Select (t => t.gameObject.name));
		Assert.Equal ("Hide1-1", first.ref_Hiding_POS [1].gameObject.name);
		Assert.Equal ("Decoy1-1", first.ref_Fake_Targets_POS [1].gameObject.name);
		Do ("wait 1");
		Assert.Equal ("Patrol2", LiveEnemies () [1].ref_Petroling_POS [0].gameObject.name);
		// Level 2 has three enemies, so after these two kills one more appears about 1.1 seconds
		// later.
		Kill ();
		Kill ();
		Assert.Equal ("2", TextOf ("Kills"));
		Assert.Empty (LiveEnemies ());
		Do ("wait 1.1");
		Assert.Single (LiveEnemies ());
	}

	[Fact]
	public void Enemy_patrols_turns_aggressive_when_hit_attacks_chases_a_decoy_and_dies_once ()
	{
		ToLevel (1, 1);
		StartPlaying ();
		Do ("wait 1.2");
		var enemy = LiveEnemies () [0];
		Assert.Equal (Status.petroling, enemy.ref_enemyStatus);
		Do ("click Fire", "wait 0.1");
		Assert.Equal (Movement_Test.enemyMode.aggressive, enemy.ref_enemyMode);
		Assert.Equal (Status.chasing, enemy.ref_enemyStatus);
		WaitFor (() => enemy.ref_enemyStatus == Status.attacking);
		Assert.Equal ("attack", enemy.GetComponent<Animation> ().playing);
		WaitFor (() => enemy.ref_enemyStatus == Status.fake_chasing, 4.2f);
		WaitFor (() => enemy.ref_enemyStatus == Status.fake_attacking);
		WaitFor (() => enemy.ref_enemyStatus == Status.chasing, 4.2f);
		// Hits take 25 each, as the Fire test shows, so after the hit at the first click these
		// three shots take the enemy from 75 to 0.
		Do ("click Fire", "click Fire", "click Fire");
		Assert.Equal ("death", enemy.GetComponent<Animation> ().playing);
		// Damage after death adds no second kill, so Kills stays at 1.
		enemy.ApplyDamage (50);
		Assert.Equal ("1", TextOf ("Kills"));
		Do ("wait 2.9");
		Assert.True (enemy != null);
		Do ("wait 0.2");
		Assert.True (enemy == null);
	}

	[Fact]
	public void Fire_button_key_and_held_fire_shoot_and_the_other_controls_answer ()
	{
		ToLevel (1, 1);
		StartPlaying ();
		Do ("wait 0.9");
		Assert.Equal (Status.idle, Assert.Single (LiveEnemies ()).ref_enemyStatus);
		// Shots in the frame the enemy appears miss it, as nothing drawn yet can be hit.
		Do ("click Fire", "key F", "wait 0.3", "click Fire");
		// Three shots take the ammo from 30 to 27, and one of them hits, taking health from 100 to
		// 75.
		Assert.Equal ("27/30", TextOf ("Ammo"));
		Assert.Equal (75, LiveEnemies () [0].health);
		Do ("key F", "wait 0.1");
		Assert.Equal ("26/30", TextOf ("Ammo"));
		// Holding fire for 0.6 seconds fires twice (26 to 24); with the F shot these are three
		// more 25-point hits, taking the enemy from 75 to 0 for the first kill.
		Do ("call Canvas firePressed", "wait 0.6", "call Canvas fireReleased", "wait 0.5");
		Assert.Equal ("24/30", TextOf ("Ammo"));
		Assert.Equal ("1", TextOf ("Kills"));
		Click ("Weapon");
		Assert.Equal (1, Get<PlayerWeapons> ("Player").currentWeapon);
		Click ("Zoom");
		Assert.False (Get<Image> ("CrossHair").enabled);
		Assert.True (Get<FPSPlayer> ("Player").zoomed);
		Click ("Zoom");
		Assert.True (Get<Image> ("CrossHair").enabled);
		Do ("click Jump");
		Assert.True (UI.can_Jump);
		Do ("wait 0.2", "click Jump");
		Assert.False (UI.can_Jump);
		Do ("wait 1", "click Jump");
		Assert.True (UI.can_Jump);
	}

	[Fact]
	public void Damage_colours_the_bar_a_medkit_heals_below_full_and_death_fails_the_level_once ()
	{
		PlayerPrefs.SetInt ("Madikit", 2);
		ToLevel (1, 1);
		StartPlaying ();
		Do ("call Canvas damage_HealthBAR 40");
		Assert.Equal (Color.yellow, Get<Image> ("HealthBar").color);
		Assert.True (Shown ("Pain") && Shown ("Fader"));
		Do ("call Canvas damage_HealthBAR 30");
		Assert.Equal (Color.red, Get<Image> ("HealthBar").color);
		Assert.Equal ("3", TextOf ("MedkitCount"));
		Click ("Medkit");
		Assert.Equal (1, Get<Image> ("HealthBar").fillAmount);
		Assert.Equal ("2", TextOf ("MedkitCount"));
		// At full health the second medkit is not used, so the count stays at 2.
		Click ("Medkit");
		Assert.Equal ("2", TextOf ("MedkitCount"));
		Do ("call Canvas damage_HealthBAR 100");
		Assert.False (Shown ("HUD"));
		WaitFor (() => Shown ("Blood"));
		WaitFor (() => Shown ("FailPanel"));
		// Damage and time after the fail must not fail the level again: the video ad appears once
		// in output.
		Do ("call Canvas damage_HealthBAR 10", "wait 8");
		Assert.Single (Regex.Matches (output.ToString (), "Ad: video"));
	}

	[Fact]
	public void Oxygen_counts_down_after_8_seconds_and_at_zero_the_sharks_attack_and_the_level_fails ()
	{
		ToLevel (1, 1);
		StartPlaying ();
		// The timer text stays empty until 8 seconds have passed and then shows the oxygen left.
		Do ("wait 5");
		Assert.Equal ("", TextOf ("Timer"));
		Do ("wait 3");
		Assert.InRange (int.Parse (TextOf ("Timer")), 75, 79);
		// 79 more seconds run out even the highest allowed reading of 79, and the sharks attack.
		Do ("wait 79");
		WaitFor (() => Shown ("Blood"));
		Assert.Equal ("attack", Get<Animation> ("Shark1").playing);
		WaitFor (() => Shown ("FailPanel"));
		// Oxygen running out after the last kill, before the complete panel shows, fails nothing.
		Click ("FailRestart");
		StartPlaying ();
		// On the restarted level, oxygen is let fall below 4 before the two kills that complete
		// level 1.
		WaitFor (() => UI.oxygen_Value < 4, 90);
		Kill ();
		Kill ();
		WaitFor (() => Shown ("CompletePanel"));
		Assert.True (Shown ("HUD") && !Shown ("FakeWorld"));
	}

	[Fact]
	public void Last_kill_completes_the_level_pays_260_unlocks_the_next_and_Next_plays_it ()
	{
		// 40 gold plus the 260 reward gives the 300 checked below, and finishing level 2 raises
		// Mission1Levels from 2 to 3.
		PlayerPrefs.SetInt ("Mission1Levels", 2);
		PlayerPrefs.SetInt ("Gold", 40);
		ToLevel (1, 2);
		StartPlaying ();
		Kill ();
		Kill ();
		Kill ();
		var voice = Get<Sound_Controller> ("Game_Controller").ref_AudioSourceFX;
		// The voice is stopped after the last kill, so isPlaying 5.1 seconds later shows that a
		// sound was played in between.
		voice.Stop ();
		Do ("wait 5.1");
		Assert.True (voice.isPlaying);
		WaitFor (() => Shown ("CompletePanel"));
		Do ("wait 0.1");
		Assert.Equal ("260", TextOf ("Reward"));
		Assert.Equal (300, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Mission1Levels"));
		// The complete panel holds time at a timeScale of 0, and Next sets it back to 1 as level 3
		// loads.
		Assert.Equal (0, Time.timeScale);
		Click ("Next");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("World1-3"));
	}

	[Fact]
	public void Level_5_of_the_newest_mission_opens_the_next_mission ()
	{
		PlayerPrefs.SetInt ("Mission1Levels", 5);
		ToLevel (1, 5);
		StartPlaying ();
		for (int i = 0; i < 6; i++) Kill ();
		WaitFor (() => Shown ("CompletePanel"));
		// Finishing level 5 while Mission1Levels is 5 opens mission 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedMissions"));
		Click ("CompleteHome");
		// The wait lets the menu scene load before Play is pressed.
		Do ("wait 1");
		Click ("Play");
		Assert.False (Shown ("MissionLock2"));
	}

	[Fact]
	public void Pause_stops_time_Resume_restarts_it_Restart_reloads_and_Home_returns_to_a_working_menu ()
	{
		ToLevel (1, 1);
		StartPlaying ();
		Click ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PausePanel"));
		Click ("Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PausePanel"));
		Click ("Pause");
		// Resume also works when it is called through ButtonClicked with the button's name, not
		// only from a click.
		Do ("call Canvas ButtonClicked Resume", "wait 0.2");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PausePanel"));
		var before = Get<Scene_Controller> ("Scene_Controller");
		Click ("Pause", "PauseRestart");
		// The old Scene_Controller equals null because the restart destroyed it, while a new one
		// shows in the reloaded scene.
		Assert.True (before == null && Shown ("Scene_Controller"));
		StartPlaying ();
		Click ("Pause", "PauseHome");
		// After a second the menu scene has loaded, its music plays and Play opens the mission
		// screen.
		Do ("wait 1");
		Assert.Equal ("Main_MenuS 1", Application.loadedLevelName);
		Assert.True (Get<Sound_Controller> ("Game_Controller").ref_AudioSourceBG.isPlaying);
		Click ("Play");
		Assert.True (Shown ("MissionScreen"));
	}

	[Fact]
	public void Move_stick_sets_the_walker_until_released_and_the_look_stick_turns_the_player ()
	{
		ToLevel (1, 1);
		StartPlaying ();
		var walker = Get<FPSRigidBodyWalker> ("Player");
		// A stick at (0.5, 1) sets forward and right together, while backward stays off.
		Do ("call MovingPlayer Move 0.5 1");
		Assert.True (walker.canMoveForward && walker.canMoveRight && !walker.canMoveBackWard);
		// Releasing the look stick leaves the move stick's state alone; half a second of the look
		// stick to the right turns the player by 1 to 180 degrees.
		Do ("call RotatingPlayer Move 1 0", "wait 0.5", "call RotatingPlayer Release");
		Assert.True (walker.canMoveForward);
		Assert.InRange (GameObject.Find ("Player").transform.eulerAngles.y, 1, 180);
		Do ("call MovingPlayer Release");
		Assert.False (walker.canMoveForward || walker.canMoveRight);
		Click ("Pause");
		// Turning while paused, with timeScale at 0, must still leave the angle a number.
		Do ("call RotatingPlayer Move 1 0", "wait 0.1", "call RotatingPlayer Release");
		Assert.False (float.IsNaN (GameObject.Find ("Player").transform.eulerAngles.y));
	}

	[Fact]
	public void Scene_scripts_turn_the_fish_follow_the_line_and_pick_a_material_and_scale ()
	{
		ToLevel (1, 1);
		Do ("wait 1");
		var fish = GameObject.Find ("Fish");
		// The fish faces about 225 degrees, and the line runs from the Line object to the fish.
		Assert.InRange (fish.transform.eulerAngles.y, 224, 226);
		var line = Get<LineRenderer> ("Line");
		Assert.Equal (GameObject.Find ("Line").transform.position, line.positions [0]);
		Assert.Equal (fish.transform.position, line.positions [1]);
		Assert.StartsWith ("Scales", fish.GetComponent<SkinnedMeshRenderer> ().material.name);
		Assert.Contains (fish.transform.localScale.x, new[] { 1, 1.5f, 2 });
		// Level 1 has Sand1 ground and the colour effect off, where level 3 in the first test has
		// Sand3 and the effect on.
		Assert.Equal ("Sand1", Get<MeshRenderer> ("Ground").material.mainTexture.name);
		Assert.False (Get<AmplifyColorEffect> ("MainCamera").enabled);
	}

	[Fact]
	public void Unlock_calls_store_progress_that_the_selection_screens_show ()
	{
		ToMenu ();
		Do ("call Game_Controller unlockMissionNO 2");
		Click ("Play", "Mission1");
		// Opening mission 2 leaves level 2 of mission 1 locked; unlockNextLevel opens it.
		Assert.True (Shown ("LevelLock2"));
		Click ("Back");
		Assert.False (Shown ("MissionLock2"));
		Do ("call Game_Controller unlockNextLevel");
		Click ("Mission1");
		Assert.False (Shown ("LevelLock2"));
		// In a mission of ten levels, level 5 of the newest mission opens the next mission and level 6.
		PlayerPrefs.SetInt ("Mission1Levels", 5);
		Do ("call Game_Controller unlockMissionNO 1");
		Click ("Back", "Mission1", "Level5");
		Game_Controller.Instance.totalLevels = 10;
		Do ("call Game_Controller unlockNextLevel");
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedMissions"));
		Assert.Equal (6, PlayerPrefs.GetInt ("Mission1Levels"));
	}
}
