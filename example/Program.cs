// The Unity player's part: loads a scene, then runs the typed commands (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		// The scene is named by the first argument, else "Splash". Host.Load returns false when no
		// scene has that name, and the program then exits with code 1.
		if (!Host.Load(args.Length > 0 ? args[0] : "Splash"))
			return 1;
		string line;
		// The loop stops when a script quits the application, when input ends, or when the line
		// "quit" arrives.
		while (!Host.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// The line splits into at most two parts, so "click Play Game" keeps the space inside
			// its label.
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			try
			{
				Command(words[0], words.Length > 1 ? words[1] : "");
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				// A bad number, a key name that is not a KeyCode, or an unknown command prints
				// this usage, and the loop goes on.
				Console.WriteLine("commands: wait S, click TEXT, click X Y, key Escape, tilt X, show, where NAME, quit");
			}
		}
		return 0;
	}

	static void Command(string name, string rest)
	{
		string[] xy = rest.Split(' ');
		float x, y;
		switch (name)
		{
			case "wait":
				Host.Run(Number(rest));
				break;
			case "click":
				// Only two numbers click a point, as in "click 640 360"; anything else, even
				// "click 640", is taken as a label.
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					Host.Click(x, y);
				else
					Host.Click(rest);
				// The click's frame, then one more: what a click changes shows on the next frame.
				Host.Frame();
				Host.Frame();
				break;
			case "key":
				// The name must match a KeyCode exactly, such as "Escape". The frame that follows
				// is the one in which GetKeyDown sees it.
				Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Host.Frame();
				break;
			case "tilt":
				Host.Tilt(Number(rest));
				break;
			case "show":
				Console.Write(Host.ScreenText());
				break;
			case "where":
				Console.WriteLine(Host.Where(rest));
				break;
			case "":
				break;
			default:
				throw new FormatException();
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
