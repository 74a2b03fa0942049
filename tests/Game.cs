// Drives the game as a player would: levels from the example's builder, frames, taps and keys
// through the engine stand-in's host class.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>A new launch on Level_N, with levels below unlocked first saved as progress.</summary>
	public static void Launch(int level = 1, int unlockedBelow = 0, string prefsFile = null)
	{
		Engine.Reset(prefsFile);
		GUIScript.showAdMenu = false;
		TutorialScript.showTutorial = false;
		CharacterController.aCumparat = 0;
		AdmobMIRETRA_Interstitial.admobInterstitial = 0;
		AdmobMIRETRA_Interstitial.revmobInterstitial = 0;
		Engine.Out = new StringWriter();
		Engine.SetLevelBuilder(Levels.Build);
		if (unlockedBelow > 0) PlayerPrefs.SetInt("savedLevel", unlockedBelow);
		Engine.LoadLevel("Level_" + level);
		Score.levelNr = level;
		Engine.Frame();
	}

	/// <summary>Launches Level_N unlocked, presses Play and lets the diver fall and start swimming.</summary>
	public static void Dive(int level = 2)
	{
		Launch(level, 21);
		Press("playButton");
		Engine.Run(1.1f);
	}

	public static string Printed { get { return Engine.Out.ToString(); } }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static CharacterController Character { get { return Get<CharacterController>("_CharacterCtrl"); } }
	public static Oxygen Oxygen { get { return Get<Oxygen>("_CharacterCtrl"); } }
	public static GUIScript Gui { get { return Get<GUIScript>("_GUI"); } }
	public static ScoreScript Score { get { return Get<ScoreScript>("_ScoreObj"); } }
	public static Transform Diver { get { return GameObject.FindGameObjectsWithTag("Jimmy").Single().transform; } }

	public static GameObject[] Named(string name) { return Engine.Scene().Where(go => go.name == name).ToArray(); }

	public static string[] Drawn(string style) { return Engine.Drawn.Where(r => r.Style == style).Select(r => r.Text).ToArray(); }

	public static bool Shows(string text) { return Engine.Drawn.Any(r => r.Text.Contains(text)); }

	public static void Tap(float x, float y)
	{
		Engine.FingerDown(x, y);
		Engine.Frame();
		Engine.FingerUp();
		Engine.Frame();
	}

	/// <summary>Taps the middle of the index-th button of a style drawn in the last frame.</summary>
	public static void Press(string style, int index = 0)
	{
		Rect r = Engine.Drawn.Where(d => d.Button && d.Style == style).ElementAt(index).Position;
		Tap(r.x + r.width / 2f, r.y + r.height / 2f);
	}

	/// <summary>The screen point, from the top-left, where a world point at the diver's depth shows.</summary>
	public static Vector2 ScreenPoint(Vector3 world)
	{
		Vector3 cam = Camera.main.transform.position;
		float halfH = 42f * (float)Math.Tan(Math.PI / 6.0), halfW = halfH * Screen.width / Screen.height;
		return new Vector2(Screen.width / 2f * (1f + (world.x - cam.x) / halfW), Screen.height / 2f * (1f - (world.y - cam.y) / halfH));
	}

	/// <summary>Holds a finger on the world point for the given time or until a condition holds, following the camera, then lifts it.</summary>
	public static void Steer(Vector3 world, float seconds, Func<bool> until = null)
	{
		for (int i = 0; i < seconds / Engine.FrameTime && (until == null || !until()); i++)
		{
			Vector2 p = ScreenPoint(world);
			Engine.FingerDown(p.x, p.y);
			Engine.Frame();
		}
		Engine.FingerUp();
		Engine.Frame();
	}

	/// <summary>Puts the diver on a point, as if he had swum there and stopped, and runs a frame for the contact.</summary>
	public static void Place(Vector3 world)
	{
		world.z = -8f;
		Character.enableTouch = false;
		Diver.position = world;
		Engine.Frame();
	}

	/// <summary>Takes the pearl, goes back to the ship and waits for the win screen.</summary>
	public static void Win()
	{
		Place(new Vector3(0f, -58f, 0f));
		Place(new Vector3(-4.4f, 6.5f, 0f));
		Engine.Run(2.1f);
	}
}
