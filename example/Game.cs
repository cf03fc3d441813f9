// The engine's part: the build list and its scenes, the frames, the input and the screen.
// Commands, one a line: load NAME, wait SECONDS, key NAME, click X Y, pref KEY VALUE.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Length of one frame in seconds. Each Frame advances the clock by Step times Time.timeScale,
	/// and Wait counts frames in these steps, so Wait(1) runs 32 frames.
	/// </summary>
	public const float Step = 1 / 32f;
	/// <summary>
	/// Holds the last printed position of each scene object. Main prints only the objects that have
	/// moved since then, and Load fills it so that a new scene starts with nothing reported as
	/// moved.
	/// </summary>
	static readonly Dictionary<GameObject, Vector3> shown = new Dictionary<GameObject, Vector3>();

	static Game()
	{
		// The position in this array is the level index: MainMenu is 0, Duck is 2 and Crow is 5.
		Application.levels = new[] { "MainMenu", "LevelSelection", "Duck", "Pigeon", "Seagull", "Crow" };
		Screen.width = 800;
		Screen.height = 480;
	}

	public static void Main()
	{
		Load("MainMenu");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// The line is split into at most three words, so the value of a pref command may
			// contain spaces.
			string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A blank line prints nothing, not even the state report.
				if (words.Length == 0) continue;
				// A missing word shows up as IndexOutOfRangeException, and a bad number or key
				// name as FormatException or ArgumentException. Each of these prints the usage
				// line and skips the report.
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? " + line + " (commands: load NAME, wait SECONDS, key NAME, click X Y, pref KEY VALUE)");
				continue;
			}
			Console.WriteLine("level: " + Application.loadedLevelName);
			GUI.controls.ForEach(Console.WriteLine);
			foreach (var g in GameObject.scene.Where(g => !g.transform.position.Equals(shown[g])))
				Console.WriteLine("moved: " + g.name + " " + (shown[g] = g.transform.position));
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "load":
				// An unknown name is rejected here, because Array.IndexOf would give -1. The Frame
				// after Load runs a first Update and OnGUI pass, so the report lists the new
				// scene's controls.
				if (!Application.levels.Contains(words[1])) throw new ArgumentException();
				Load(words[1]);
				Frame();
				break;
			case "wait": Wait(float.Parse(words[1])); break;
			// The key name is matched without regard to case, so "key escape" works.
			case "key": Key(Enum.Parse<KeyCode>(words[1], true)); break;
			case "click": Click(float.Parse(words[1]), float.Parse(words[2])); break;
			case "pref":
				// A value that parses as an integer is stored as an int and anything else as a
				// string. PlayerPrefs.GetInt on a key stored as a string gives 0.
				if (int.TryParse(words[2], out int value)) PlayerPrefs.SetInt(words[1], value);
				else PlayerPrefs.SetString(words[1], words[2]);
				break;
			default: throw new ArgumentException();
		}
	}

	/// <summary>
	/// Replaces the whole scene, then sends Awake to every active script and after that Start, all
	/// before any frame runs. Time.time is not reset.
	/// </summary>
	public static void Load(string name)
	{
		Application.loadedLevel = Array.IndexOf(Application.levels, name);
		GameObject.scene = Scene(name);
		foreach (var g in GameObject.scene) shown[g] = g.transform.position;
		Send("Awake");
		Send("Start");
	}

	/// <summary>
	/// MainMenu gives an empty scene. Every other name besides LevelSelection gets the same play
	/// layout: a Player with GameGUI, five waves, and a Bird with IMove, its three waypoints and
	/// BirdScript.
	/// </summary>
	static List<GameObject> Scene(string name)
	{
		var scene = new List<GameObject>();
		GameObject Add(string objectName, float x, float y, float z)
		{
			var g = new GameObject(objectName);
			g.transform.position = new Vector3(x, y, z);
			scene.Add(g);
			return g;
		}
		if (name == "LevelSelection")
		{
			var selection = Add("SelectionBird", 0, 0, 0).AddComponent<SelectionBird>();
			selection.BG = new Texture2D { name = "Background" };
			selection.Tittle = new Texture2D { name = "Title" };
			selection.LoadingTex = new Texture2D { name = "Loading" };
			selection.backBtn = new Texture2D { name = "Back" };
			selection.playClickSound = new AudioClip();
			selection.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		}
		else if (name != "MainMenu")
		{
			Add("Player", 150, 30, 250).AddComponent<GameGUI>().guiSkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
			for (int i = 1; i <= 5; i++) Add("Wave" + i, 0, 0, 0);
			var bird = Add("Bird", 150, 40, 300);
			var move = bird.AddComponent<IMove>();
			move.position1 = Add("Point1", 150, 40, 400);
			move.position2 = Add("Point2", 250, 40, 400);
			move.position3 = Add("Point3", 250, 40, 300);
			bird.AddComponent<BirdScript>();
		}
		return scene;
	}

	/// <summary>
	/// Each pass clears the controls before OnGUI, so afterwards they list only this frame's draws.
	/// A timeScale of 0 gives a deltaTime of 0 and stops the clock.
	/// </summary>
	public static void Frame()
	{
		Time.deltaTime = Step * Time.timeScale;
		Time.time += Time.deltaTime;
		GUI.controls.Clear();
		Send("Update");
		Send("OnGUI");
		// A key or a click lasts for exactly one frame.
		Input.keyUp = null;
		GUI.click = null;
		// A LoadLevel called during Update or OnGUI takes effect only here, after the old scene
		// has finished its pass. The new scene draws nothing until the next Frame.
		if (Application.levelToLoad is int level)
		{
			Application.levelToLoad = null;
			Load(Application.levels[level]);
		}
	}

	static void Send(string message)
	{
		// ToList takes a snapshot, so scripts may change the scene during dispatch. Scripts on
		// inactive objects are skipped, private methods are found too, and a script without the
		// method is passed over.
		foreach (var script in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.scripts).ToList())
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
	}

	public static void Wait(float seconds)
	{
		// Time is counted in whole steps. Wait(0) runs no frame, Wait(0.01) runs one, and Wait(56)
		// runs 1792.
		for (float t = 0; t < seconds; t += Step) Frame();
	}

	public static void Key(KeyCode key)
	{
		Input.keyUp = key;
		Frame();
	}

	public static void Click(float x, float y)
	{
		GUI.click = (x, y);
		Frame();
	}
}
