// Stand-in for Unity's runtime services (not Unity itself): time, input, screen, camera, random,
// log, prefs, levels, immediate-mode GUI, sound and the components the game reads. Only what the
// game and its example call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static double now;

		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }

		internal static void Reset() { now = 0; deltaTime = 0f; timeScale = 1f; }

		internal static void Advance(float unscaled)
		{
			deltaTime = unscaled * timeScale;
			now += deltaTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>One finger from the host: y counts from the bottom, as in Unity.</summary>
	public static class Input
	{
		static bool down, wasDown;
		static Vector2 point;
		static Touch[] current = new Touch[0];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && down; }
		public static Vector3 mousePosition { get { return new Vector3(point.x, point.y, 0f); } }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		internal static void Reset() { down = wasDown = false; current = new Touch[0]; keys.Clear(); }

		internal static void Press(float x, float fromTop)
		{
			down = true;
			point = new Vector2(x, Screen.height - fromTop);
		}

		internal static void Lift() { down = false; }

		/// <summary>Sets this frame's touches; returns the GUI point of a finger that went down now.</summary>
		internal static Vector2? BeginFrame()
		{
			bool began = down && !wasDown;
			if (down || wasDown)
			{
				TouchPhase phase = began ? TouchPhase.Began : down ? TouchPhase.Stationary : TouchPhase.Ended;
				current = new Touch[] { new Touch { position = point, phase = phase } };
			}
			else current = new Touch[0];
			wasDown = down;
			if (!began) return null;
			return new Vector2(point.x, Screen.height - point.y);
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>A perspective camera looking along +z.</summary>
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>A screen point in pixels from the bottom-left, z units in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfH = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float halfW = halfH * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfW, c.y + (p.y / Screen.height * 2f - 1f) * halfH, c.z + p.z);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random(1);

		internal static void Reset() { random = new System.Random(1); }

		/// <summary>Both ends can come out.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		/// <summary>The upper end is left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Kept in memory, and in a file of key=value lines when the host names one.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, int>();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('=');
				int value;
				if (parts.Length == 2 && int.TryParse(parts[1], out value)) values[parts[0]] = value;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit() { Engine.QuitRequested = true; }
	}

	public class GUISkin : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	/// <summary>GUI calls are recorded for the frame; a button under a finger that went down now returns true.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;

		public static void Label(Rect position, string text) { Draw(false, position, text, null); }
		public static void Label(Rect position, string text, string style) { Draw(false, position, text, style); }

		public static bool Button(Rect position, string text, string style)
		{
			Draw(true, position, text, style);
			if (!enabled || Engine.click == null || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		static void Draw(bool button, Rect position, string text, string style)
		{
			Engine.drawing.Add(new GUIRecord { Button = button, Position = position, Text = text, Style = style });
		}
	}

	/// <summary>Drawn at its position in screen fractions, offset by pixelInset.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1f;
	}

	/// <summary>Like Unity's, it plays its clip by itself from the start.</summary>
	public sealed class Animation : Behaviour
	{
		public bool isPlaying = true;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>A clip played while the volume is up prints a line.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null && AudioListener.volume > 0f) Engine.Print("sound " + clip.name);
		}

		public void Stop() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null && AudioListener.volume > 0f) Engine.Print("sound " + clip.name);
		}
	}

	/// <summary>A circle in x,y of the given radius, for the stand-in's contacts.</summary>
	public sealed class Collider2D : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public sealed class Collision2D
	{
		public GameObject gameObject;
	}
}
