// The start: does the Unity player's part. Reads commands from stdin, one a line, and runs the
// game frame by frame; PlayerPrefs are kept in the prefs file (default playerprefs.txt).
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game without the Unity player. It starts with the prefs file and lets 4 seconds of
/// frames pass. It then maps each line read from standard input to a Player call until input ends
/// or a quit is requested, and saves PlayerPrefs on exit.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string prefsFile = "playerprefs.txt";
		// A trailing "--prefs" with no value is ignored. If the flag appears more than once, the
		// last value wins.
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs")
			{
				prefsFile = args[i + 1];
			}
		}
		Player.Start(prefsFile);
		Player.Wait(4);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// A bad number (FormatException) or a missing word, such as a bare "tap"
			// (IndexOutOfRangeException), prints "? " and the line, and the loop goes on.
			try
			{
				Run(words, line.Trim());
			}
			catch (FormatException)
			{
				Console.WriteLine("? " + line);
			}
			catch (IndexOutOfRangeException)
			{
				Console.WriteLine("? " + line);
			}
		}
		PlayerPrefs.Save();
		return 0;
	}

	static void Run(string[] words, string line)
	{
		switch (words[0])
		{
			case "tap":
				if (!Player.Tap(words[1]))
				{
					Console.WriteLine("no item " + words[1] + " on screen");
				}
				Player.Wait(0.5f);
				break;
			case "swipe":
				// "swipe 10 20 30 40 right" uses 0.15 s and the right button. "swipe 10 20 30 40
				// 0.5" uses 0.5 s and the left button.
				float seconds = words.Length > 5 && words[5] != "right" ? Number(words[5]) : 0.15f;
				Player.Swipe(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), seconds, words[words.Length - 1] == "right");
				break;
			case "type":
				// The trimmed line starts with "type", so Substring(4) leaves just the text.
				Player.Type(line.Substring(4).Trim());
				break;
			case "back":
				Player.Back();
				Player.Wait(0.5f);
				break;
			case "wait":
				Player.Wait(Number(words[1]));
				break;
			case "show":
				Console.Write(Player.Show());
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("? " + line);
				break;
		}
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same under any system locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
