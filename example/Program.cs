// The example: does the engine's part for the scripts in src/. It builds level 0, then runs
// frames from commands read on standard input, one a line, until the input ends. Screen points
// are pixels from the bottom-left of an 800 by 480 screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: frames N | key K | touch X Y | lift | click X Y | hit A B | show";

	public static void Main()
	{
		// Reset comes first because it also empties the level table, so Scenes.Register must
		// follow it; prefs go to the file named by the PLAYERPREFS variable, or PlayerPrefs.txt.
		Host.Reset(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
		Scenes.Register();
		Host.Load(0);
		// One frame runs before the first Show so that the new level's Awake, Start and OnGUI have
		// run and Host.Drawn is filled.
		Host.Frame();
		Show();
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A blank line gives no words, which Run treats as an unknown command.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				Run(words);
			}
			catch (FormatException)
			{
				// Only parse failures are caught here; they print the usage and the loop goes on
				// with the next line.
				Console.WriteLine(Usage);
			}
		}
	}

	static void Run(string[] w)
	{
		Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		// The key joins the command with its word count, so "touch 10 20" becomes "touch3" and a
		// command with the wrong number of arguments falls to the default.
		switch (w.Length > 0 ? w[0] + w.Length : "")
		{
			case "frames2": Host.Frames(int.Parse(w[1])); break;
			case "key2": Host.Key(w[1]); break;
			case "touch3": Host.Touch(number(1), number(2)); break;
			case "lift1": Host.Lift(); break;
			case "click3": Host.Click(number(1), number(2)); break;
			case "hit3": Hit(w[1], w[2]); break;
			case "show1": Show(); break;
			default: Console.WriteLine(Usage); break;
		}
	}

	static void Hit(string a, string b)
	{
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		if (first == null || second == null) Console.WriteLine("no object named " + (first == null ? a : b));
		else Host.Contact(first, second);
	}

	static void Show()
	{
		foreach (string drawn in Host.Drawn) Console.WriteLine("gui " + drawn);
		foreach (GameObject g in Host.Scene().Where(g => g.active && g.GetComponent<GUIText>() != null))
		{
			Console.WriteLine("text " + g.name + ": " + g.GetComponent<GUIText>().text);
		}
		foreach (GameObject g in Host.Scene().Where(g => g.active && g.guiTexture != null))
		{
			Vector3 at = g.transform.position, size = g.transform.localScale;
			// Pads are kept in viewport units, so multiplying by the screen size gives pixels: a
			// pad at 0.5,0.6 on the 800 by 480 screen prints at 400,288.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "pad {0} at {1:0},{2:0} size {3:0}x{4:0}", g.name, at.x * Screen.width, at.y * Screen.height, size.x * Screen.width, size.y * Screen.height));
		}
		foreach (GameObject g in Host.Scene().Where(g => g.active && g.rigidbody != null))
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "body {0} at {1:0.00},{2:0.00}", g.name, g.transform.position.x, g.transform.position.y));
		}
		Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
		Console.WriteLine("Health " + SidescrollControl.Health + ", PlayerScore " + SidescrollControl.PlayerScore + ", Credits " + PlayerPrefs.GetInt("Credits"));
	}
}
