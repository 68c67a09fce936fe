using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host that does the engine's part: registers the scenes, loads scene 0 and runs the player's
/// typed commands, one a line, at the engine's fixed frame step.
/// </summary>
public static class Program
{
	public const string Help = "commands: tap NAME, click X Y, key NAME, wait SECONDS, move NAME X Y Z, send NAME METHOD [INT], show, prefs, quit";

	public static void Main(string[] args)
	{
		var size = args.Select(arg => arg.Split('x')).FirstOrDefault(part => part.Length == 2 && part.All(n => int.TryParse(n, out _)));
		Start(args.Contains("android"), size == null ? 800 : int.Parse(size[0]), size == null ? 480 : int.Parse(size[1]));
		Console.WriteLine("main menu loaded; " + Help);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Run(line));
	}

	/// <summary>A fresh start, optionally on Android or another screen size: scene 0 loads and runs its first frame.</summary>
	public static void Start(bool android = false, int width = 800, int height = 480)
	{
		Scenes.Register();
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		if (android) Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(0);
		Engine.Frame();
	}

	public static string Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int count = words.Length;
		string command = count > 0 ? words[0] : "";
		// Object names may hold spaces: a name runs from the second word up to the trailing arguments.
		string Name(int trailing) => string.Join(" ", words.Skip(1).Take(count - 1 - trailing));
		GameObject target;
		switch (command)
		{
			case "tap" when count > 1:
				if ((target = GameObject.Find(Name(0))) == null) return "no active object named " + Name(0);
				Engine.Press(Engine.ScreenPoint(target.transform.position));
				Engine.Frame();
				return "tapped " + target.name;
			case "click" when count == 3 && Number(words[1], out float x) && Number(words[2], out float y):
				Engine.Press(new Vector3(x, Screen.height - y, 0));
				Engine.Frame();
				return "clicked at " + x + " " + y;
			case "key" when count == 2 && Enum.TryParse(words[1], out KeyCode key):
				Engine.Press(key);
				Engine.Frame();
				Engine.Frame();
				return "pressed " + key;
			case "wait" when count == 2 && Number(words[1], out float seconds):
				for (int frame = 0; frame < Math.Round(seconds / Engine.Step); frame++) Engine.Frame();
				return "waited " + seconds + " s";
			case "move" when count > 4 && Number(words[^3], out float px) && Number(words[^2], out float py) && Number(words[^1], out float pz):
				if ((target = GameObject.Find(Name(3))) == null) return "no active object named " + Name(3);
				target.transform.position = new Vector3(px, py, pz);
				return "moved " + target.name + " to " + target.transform.position;
			case "send" when count > 2:
				int value = 0, trailing = count > 3 && int.TryParse(words[^1], out value) ? 1 : 0;
				if ((target = GameObject.Find(Name(1 + trailing))) == null) return "no active object named " + Name(1 + trailing);
				target.SendMessage(words[count - 1 - trailing], trailing == 1 ? value : null);
				return "sent " + words[count - 1 - trailing] + " to " + target.name;
			case "show":
				return Show();
			case "prefs":
				return string.Join("\n", Engine.Prefs.Select(p => p.Key + " = " + p.Value));
		}
		return "unknown command: " + line + "\n" + Help;
	}

	static bool Number(string word, out float number) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

	/// <summary>
	/// What a player would see: the scene, the active objects (at their GUI point, origin top left, when
	/// on screen; "tap" where a tap can reach them), the GUI drawn in the last frame and the GUI texts.
	/// </summary>
	static string Show()
	{
		var lines = new List<string> { "scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\", time scale " + Time.timeScale };
		var shown = Engine.ActiveObjects().Select(o => (o, point: Engine.ScreenPoint(o.transform.position)))
			.Select(t => (t.o, t.point, onScreen: t.point.x >= 0 && t.point.x <= Screen.width && t.point.y >= 0 && t.point.y <= Screen.height))
			.Select(t => t.o.name
				+ (t.onScreen ? " (" + Math.Round(t.point.x) + ", " + Math.Round(Screen.height - t.point.y) + ")" + (t.o.collider != null ? " tap" : "") : "")
				+ (t.o.GetComponent<Camera>() is Camera camera ? (camera.enabled ? " camera on" : " camera off") : "")
				+ (t.o.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite ? " sprite " + sprite : ""));
		lines.Add("objects: " + string.Join(", ", shown));
		lines.AddRange(Engine.LastGUI.Select(drawn => "gui: " + drawn));
		lines.AddRange(Engine.ActiveObjects().Select(o => o.GetComponent<GUIText>()).Where(t => t != null).Select(t => "text: " + t.name + " \"" + t.text + "\""));
		return string.Join("\n", lines);
	}
}
