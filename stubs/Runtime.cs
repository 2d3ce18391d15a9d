// Stand-in for the Unity engine's time, input, screen, immediate GUI, level loading and saved
// preferences, fed by the host. Written from what src/ calls; not the engine's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }

	public static class Time
	{
		public static float timeScale = 1;
		internal static float step = 1 / 60f;
		/// <summary>
		/// A fixed step scaled by timeScale, not the measured frame time that Unity reports.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(string name) { return Host.keys.Contains(name); }
		public static Touch[] touches { get { return Host.touches.Select(p => new Touch { position = p }).ToArray(); } }
		public static int touchCount { get { return Host.touches.Count; } }
	}

	// Screen points count from the bottom-left; the host sets the size.
	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	// The GUI records what it draws for the host; GUI rectangles count from the top-left.
	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;

		public static void Label(Rect position, string text) { Host.Draw("Label", position, text); }
		public static void Box(Rect position, string text) { Host.Draw("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Host.Draw("Texture", position, image == null ? "" : image.name); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			// scaleMode, alphaBlend and imageAspect are dropped; Unity uses them to fit and blend
			// the image.
			DrawTexture(position, image);
		}
		public static bool Button(Rect position, string text)
		{
			Host.Draw("Button", position, text);
			return Host.TakeClick(position, out Vector2 point);
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Host.Draw("Slider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
			if (!Host.TakeClick(position, out Vector2 point)) return value;
			return leftValue + (point.x - position.x) / position.width * (rightValue - leftValue);
		}
	}

	public static class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) { return screenPoint; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void LoadLevel(string name) { Host.pendingLevel = Host.LevelIndex(name); }
	}

	// Kept in the file that the host names (Host.Reset); every change is written at once.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, object> values;

		internal static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string[] parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
			{
				values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(path);
		}
	}
}
