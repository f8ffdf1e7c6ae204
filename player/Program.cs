// The console player: it does the Unity player's part for the scripts in src/. It lists the
// scenes in build order, opens the first, and passes on what a person does, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Player
{
	public const string Help = "commands: click NAME | call NAME METHOD [ARGS] | set NAME VALUE | key KEY | wait SECONDS | show | quit";

	public static void Main ()
	{
		Start ("playerprefs.txt");
		Console.WriteLine (Help);
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Console.Write (Do (line));
	}

	/// <summary>Starts afresh at scene 0; PlayerPrefs come from the file, when one is named.</summary>
	public static void Start (string prefsFile = null)
	{
		Engine.Reset ();
		Engine.Scenes.Clear ();
		Engine.Scenes.Add (("Splash", Splash));
		Engine.Scenes.Add (("Main_MenuS 1", MainMenu));
		Engine.Scenes.Add (("GamePlay", GamePlay));
		if (prefsFile != null) PlayerPrefs.Load (prefsFile);
		Engine.Open (0);
	}

	/// <summary>Carries out one command; returns what it prints.</summary>
	public static string Do (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		if (words.Length < 2 && words [0] != "show") return Help + "\n";
		var target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		switch (words [0]) {
		case "click":
			var button = target?.GetComponent<Button> ();
			if (button == null || !button.enabled || !button.interactable) return "no button to click: " + words [1] + "\n";
			button.onClick.Invoke ();
			return "";
		case "call":
			if (words.Length < 3 || target == null || !target.Send (words [2], words.Skip (3).ToArray<object> ())) return "nothing to call: " + line + "\n";
			return "";
		case "set":
			var slider = target?.GetComponent<Slider> ();
			if (slider == null || words.Length < 3 || !float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				return "no slider: " + line + "\n";
			slider.value = value;
			return "";
		case "key":
			if (!Enum.TryParse (words [1], out KeyCode key)) return "no such key: " + line + "\n";
			Input.Press (key);
			return "";
		case "wait":
			if (!double.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) return Help + "\n";
			for (int frames = (int)Math.Round (seconds / Engine.FrameTime); frames > 0 && !Engine.Quit; frames--)
				Engine.Frame ();
			return "";
		case "show":
			var shown = new StringBuilder ("scene " + Application.loadedLevelName + "\n");
			foreach (var g in Engine.Live.Where (g => g.transform.parent == null)) Show (g, 0, shown);
			return shown.ToString ();
		}
		return Help + "\n";
	}

	/// <summary>Each active object, indented as the hierarchy, with its text and whether it can be clicked.</summary>
	static void Show (GameObject g, int depth, StringBuilder shown)
	{
		if (!g.activeSelf) return;
		var text = g.GetComponent<Text> ();
		var button = g.GetComponent<Button> ();
		shown.Append (new string (' ', 2 * depth) + g.name + (text != null && text.enabled ? " \"" + text.text + "\"" : "")
			+ (button != null && button.enabled && button.interactable ? " [button]" : "") + "\n");
		foreach (var child in g.transform.children) Show (child.gameObject, depth + 1, shown);
	}
}
