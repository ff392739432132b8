// The Unity player's part: loads the first scene, MainMenu, then plays one event a line from
// standard input until "quit" or the end of input. The commands are listed in README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class UnityPlayer
{
	public static void Main ()
	{
		Scenes.Install ();
		Engine.Load ("MainMenu");
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				if (!Execute (line))
					return;
			} catch (Exception e) {
				Console.WriteLine ("Can't do \"" + line + "\": " + e.Message);
			}
		}
	}

	/// <summary>
	/// Plays one event; false once the app has quit.
	/// </summary>
	public static bool Execute (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "load":
			Engine.Load (words [1]);
			break;
		case "pref":
			string key = string.Join (" ", words.Skip (1).Take (words.Length - 2));
			int number;
			if (int.TryParse (words.Last (), out number))
				PlayerPrefs.SetInt (key, number);
			else
				PlayerPrefs.SetString (key, words.Last ());
			break;
		case "click":
			Tap (words [1], words [2], words.Length > 3 ? words [3] : null);
			break;
		case "wait":
			Engine.Wait (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "pause":
		case "resume":
			Engine.Send ("OnApplicationPause", words [0] == "pause");
			break;
		case "quit":
			Engine.Send ("OnApplicationQuit");
			return false;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("Unknown command " + words [0] + ": load, pref, click, wait, pause, resume, quit or show");
			break;
		}
		return true;
	}

	/// <summary>
	/// A tap on a button wired to a method of the object's script; a number is handed on as one.
	/// </summary>
	static void Tap (string name, string method, string argument)
	{
		var target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine ("No active object " + name);
			return;
		}
		int number;
		target.SendMessage (method, int.TryParse (argument, out number) ? number : (object)argument);
		Engine.EndOfFrame ();
	}

	static void Show ()
	{
		Console.WriteLine ("Scene " + Engine.scenes [Application.loadedLevel] + ":");
		foreach (var shown in Engine.objects.Where (o => o.activeInHierarchy)) {
			int depth = 0;
			for (var t = shown.transform.parent; t != null; t = t.parent)
				depth++;
			var text = shown.GetComponent<Text> ();
			var image = shown.GetComponent<RawImage> ();
			Console.WriteLine (new string (' ', 2 * depth + 2) + shown.name
				+ (text != null ? " \"" + text.text + "\"" : "")
				+ (image != null && image.enabled ? " [image of " + image.texture.bytes.Length + " bytes]" : ""));
		}
	}
}
