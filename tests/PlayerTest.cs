using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh, as on a new phone, drives it with the player's
/// commands and ends with no exception printed.</summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter ();

	protected PlayerTest ()
	{
		Console.SetOut (output);
		Constants.isDialougeScreen = false;
		Player.Start ();
	}

	public void Dispose () => Assert.True (Engine.Errors == 0, "exceptions printed:\n" + output);

	/// <summary>Each command must be carried out: a button that can't be clicked fails the test.</summary>
	protected static void Do (params string[] commands)
	{
		foreach (var command in commands) Assert.Equal ("", Player.Do (command));
	}

	/// <summary>Clicks, then lets the button's 0.1 s delay pass.</summary>
	protected static void Click (params string[] buttons)
	{
		foreach (var button in buttons) Do ("click " + button, "wait 0.2");
	}

	protected static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	protected static string TextOf (string name) => Get<Text> (name).text;
	protected static bool Shown (string name) => GameObject.Find (name) != null;
	/// <summary>Clicks the button if it can be clicked: for buttons that must be locked.</summary>
	protected static bool Clickable (string name) => Player.Do ("click " + name) == "";

	/// <summary>Lets time pass until the condition holds, failing after the given seconds.</summary>
	protected static void WaitFor (Func<bool> condition, float seconds = 20)
	{
		for (float waited = 0; !condition (); waited += 0.1f) {
			Assert.True (waited < seconds, "timed out");
			Do ("wait 0.1");
		}
	}

	protected static Movement_Test[] LiveEnemies () =>
		Object.FindObjectsOfType<Movement_Test> ().Where (e => e.ref_enemyStatus != Movement_Test.enemyStatus.death).ToArray ();

	/// <summary>Waits for an enemy and for each one to have moved, as it must be seen to be aimed
	/// at, then fires the four shots that kill the nearest.</summary>
	protected static void Kill ()
	{
		WaitFor (() => LiveEnemies ().Length > 0 && LiveEnemies ().All (e => e.ref_enemyStatus != Movement_Test.enemyStatus.idle));
		Do ("click Fire", "click Fire", "click Fire", "click Fire");
	}

	protected static void ToMenu () => Do ("wait 3");

	/// <summary>From the splash through mission and level selection into the level.</summary>
	protected static void ToLevel (int mission, int level)
	{
		ToMenu ();
		Click ("Play", "Mission" + mission, "Level" + level, "Next");
		Do ("wait 1");
	}

	/// <summary>Steps through the tutorial, or straight to Skip once it is no longer shown.</summary>
	protected static void StartPlaying ()
	{
		for (int step = 1; step <= 6 && Shown ("Next" + step); step++) Click ("Next" + step);
		Click ("Skip");
	}
}
