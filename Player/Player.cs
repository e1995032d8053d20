// The console player: does the Unity player's part (the real one is not here). It loads the scenes
// that Scenes builds, starting at "menu", and runs frames from typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	const string Usage = "commands: wait S, click NAME [N], down X Y, move X Y, up, key Escape, swipe DY, show";

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Boot(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
	}

	// A new run of the game, printing to output: nothing kept from an earlier one, "menu" loaded.
	public static void Boot(TextWriter output)
	{
		Engine.output = output;
		Engine.Reset();
		Scenes.Register();
		Engine.Load("menu");
	}

	// Runs one typed command; false once the game has quit.
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					for (int i = 0; i < Math.Round(Number(words[1]) * 60) && !Engine.quit; i++) Engine.Frame();
					break;
				case "click":
					Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
					break;
				case "down":
					Engine.pointer = new Vector2(Number(words[1]), Number(words[2]));
					Engine.held = Engine.pressed = true;
					Engine.Frame();
					break;
				case "move":
					Engine.pointer = new Vector2(Number(words[1]), Number(words[2]));
					Engine.Frame();
					break;
				case "up":
					Engine.held = false;
					Engine.released = true;
					Engine.Frame();
					break;
				case "key":
					Engine.key = Enum.Parse<KeyCode>(words[1]);
					Engine.Frame();
					break;
				case "swipe":
					Engine.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, -Number(words[1])) } };
					Engine.Frame();
					break;
				case "show":
					Show();
					break;
				default:
					Engine.Log(Usage);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Engine.Log(Usage);
		}
		if (Engine.quit) Engine.Log("quit");
		return !Engine.quit;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Presses and releases the pointer in one frame on the middle of the n-th button drawn last frame
	// with that texture or text, if it is on the screen and within the scroll view that holds it.
	static void Click(string name, int n)
	{
		Engine.Drawn button = Engine.lastDrawn.Where(d => d.kind == "button" && d.text == name).Skip(n - 1).FirstOrDefault();
		if (button == null)
		{
			Engine.Log("no button " + name);
			return;
		}
		Vector2 middle = new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		if (!button.clip.Contains(middle))
		{
			Engine.Log(name + " is off the screen");
			return;
		}
		Engine.Log("click " + name);
		Engine.pointer = middle;
		Engine.pressed = Engine.released = true;
		Engine.Frame();
	}

	// Prints the labels and buttons of the last frame, then the PlayerPrefs.
	static void Show()
	{
		foreach (Engine.Drawn d in Engine.lastDrawn)
			Engine.Log(d.kind + " " + d.text.Replace("\n", "\\n") + " at " + d.rect + (d.angle != 0 ? " turned " + d.angle.ToString("0") : ""));
		Engine.Log("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}
}
