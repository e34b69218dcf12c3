// Stands in for Unity's UnityEngine, which is not to be had here: only the members that the scripts call.
// Each GUI call records what the frame shows; the player (Player.cs) does the engine's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name = string.Empty;
		internal bool kept;

		public static void DontDestroyOnLoad(Object target) {
			target.kept = true;
		}
	}

	public class GameObject : Object { }

	public class MonoBehaviour : Object {
		public GameObject gameObject { get; } = new GameObject();
	}

	public class Texture : Object { }

	public class GUIStyle {
		public string name = string.Empty;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public record struct Rect(float x, float y, float width, float height);

	// One thing that a frame shows: its text, texture name ("" where the texture is None), style name or value.
	public class Widget {
		public string kind, text, image, style, value;
		public Rect rect;

		public override string ToString() {
			return kind + (text == null ? "" : " \"" + text + "\"") + (image == null ? "" : " [" + image + "]")
				+ (style == null ? "" : " " + style) + (value == null ? "" : " " + value);
		}
	}

	public static class GUI {
		/// <summary>
		/// The skin is only stored here and no control uses it, unlike Unity, where GUI.skin styles
		/// the controls drawn after it is set.
		/// </summary>
		public static GUISkin skin;
		internal static List<Widget> shown = new List<Widget>();
		internal static Rect? tapped, slid;
		internal static float slidTo;

		static Widget Show(string kind, Rect position, string text, Texture image = null, GUIStyle style = null) {
			var widget = new Widget { kind = kind, rect = position, text = text, style = style?.name };
			if (kind == "Button" && text == null || kind == "Texture")
				widget.image = image?.name ?? "";
			shown.Add(widget);
			return widget;
		}

		/// <summary>
		/// A button counts as pressed only when the tapped rectangle equals its own exactly, unlike
		/// Unity, which tests the pointer's position against the rectangle.
		/// </summary>
		static bool Tapped(Widget button) {
			if (tapped != button.rect)
				return false;
			tapped = null;
			return true;
		}

		public static void Label(Rect position, string text) { Show("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Show("Label", position, text, null, style); }
		public static void Box(Rect position, string text) { Show("Box", position, text); }
		public static bool Button(Rect position, string text) { return Tapped(Show("Button", position, text)); }
		public static bool Button(Rect position, Texture image) { return Tapped(Show("Button", position, null, image)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Tapped(Show("Button", position, text, null, style)); }
		public static void DrawTexture(Rect position, Texture image) { Show("Texture", position, null, image); }
		/// <summary>
		/// Groups do nothing here, so positions stay as given, unlike Unity, which offsets and
		/// clips the controls inside a group.
		/// </summary>
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (slid == position) {
				value = Math.Clamp(slidTo, leftValue, rightValue);
				slid = null;
			}
			Show("Slider", position, null).value = string.Format(CultureInfo.InvariantCulture, "{0} ({1}..{2})", value, leftValue, rightValue);
			return value;
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		/// <summary>
		/// These sizes are fixed, unlike Unity, which reports the actual screen or window size.
		/// </summary>
		public static int width => 480;
		public static int height => 800;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool escape;

		public static bool GetKeyDown(KeyCode key) {
			return key == KeyCode.Escape && escape;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		internal static string next;

		public static void LoadLevel(int index) { next = Player.Scenes[index]; }
		public static void LoadLevel(string name) { next = name; }
	}

	// Kept by type in a file, one "int|float<TAB>key<TAB>value" a line, so that records survive a restart.
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		internal static void Open(string path) {
			file = path;
			prefs.Clear();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path)) {
					var part = line.Split('\t');
					prefs[part[1]] = part[0] == "int" ? (object)int.Parse(part[2]) : float.Parse(part[2], CultureInfo.InvariantCulture);
				}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out var value) && value is int number ? number : 0;
		}

		static void Set(string key, object value) {
			if (value.Equals(prefs.GetValueOrDefault(key)))
				return;
			prefs[key] = value;
			var lines = new List<string>();
			foreach (var pref in prefs)
				lines.Add((pref.Value is int ? "int" : "float") + "\t" + pref.Key + "\t" + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
