// The example: it does the engine's part of a Unity start. It loads Level_1 through the engine
// stand-in and runs frames, reading commands from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: wait S | tap X Y | hold X Y | lift | key Escape | show   (X Y in pixels from the top-left of 1080x1920)";

	public static void Main()
	{
		Engine.Reset("playerprefs.txt");
		Engine.SetLevelBuilder(Levels.Build);
		Engine.LoadLevel("Level_1");
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			float a = 0f, b = 0f;
			bool numbers = words.Length > 1 && Number(words[1], out a) && (words.Length < 3 || Number(words[2], out b));
			if (words[0] == "wait" && words.Length == 2 && numbers) Engine.Run(a);
			else if ((words[0] == "tap" || words[0] == "hold") && words.Length == 3 && numbers)
			{
				Engine.FingerDown(a, b);
				Engine.Frame();
				if (words[0] == "tap")
				{
					Engine.FingerUp();
					Engine.Frame();
				}
			}
			else if (words[0] == "lift" && words.Length == 1)
			{
				Engine.FingerUp();
				Engine.Frame();
			}
			else if (words[0] == "key" && words.Length == 2 && words[1] == "Escape")
			{
				Engine.PressKey(KeyCode.Escape);
				Engine.Frame();
			}
			else if (words[0] == "show" && words.Length == 1) Show();
			else Console.WriteLine(Usage);
		}
		if (Engine.QuitRequested) Console.WriteLine("quit");
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>What the screen shows: the GUI drawn in the last frame, the HUD textures on screen, the objects in view.</summary>
	static void Show()
	{
		Console.WriteLine("-- " + Application.loadedLevelName + " at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
		foreach (GUIRecord record in Engine.Drawn) Console.WriteLine("  " + record);
		foreach (GameObject go in Engine.Scene())
		{
			GUITexture hud = go.GetComponent<GUITexture>();
			Vector3 p = go.transform.position;
			if (hud != null && p.x >= 0f && p.x <= 1f && p.y >= 0f && p.y <= 1f)
				Console.WriteLine("  texture " + go.name + " " + (hud.texture == null ? "-" : hud.texture.name) + " " + hud.pixelInset);
		}
		foreach (GameObject go in Engine.Scene())
		{
			if (go.transform.parent == null && !go.name.StartsWith("_") && go.GetComponent<GUITexture>() == null && Engine.InView(go.transform.position))
			{
				Light light = go.GetComponent<Light>();
				Animation animation = go.GetComponent<Animation>();
				Console.WriteLine("  object " + go.name + " " + go.transform.position + " rot " + go.transform.rotation.eulerAngles + " scale " + go.transform.localScale
					+ (light == null ? "" : " light " + light.intensity.ToString("F2", CultureInfo.InvariantCulture))
					+ (animation == null ? "" : animation.isPlaying ? " animation playing" : " animation stopped"));
			}
		}
	}
}
