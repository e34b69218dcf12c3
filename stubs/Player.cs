// Stands in for the Unity player, which is not to be had here: it loads the scenes in build order, sets up
// their scripts as the scenes' inspectors would, runs the frames, takes typed input and prints what each frame shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Player {
		public static readonly string[] Scenes = { "AdInit", "Menu", "Game1", "Game2", "Game3", "Instructions" };
		public const float Step = 0.02f;
		public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public List<Widget> screen = new List<Widget>();
		HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// Starts at AdInit, whose Ads loads the Menu, and runs until the Menu shows.
		public Player(string prefsFile) {
			PlayerPrefs.Open(prefsFile);
			Time.time = 0;
			GUI.tapped = GUI.slid = null;
			Application.LoadLevel(0);
			Load();
			Act();
		}

		// A command's frame, then two more: a script shows on its next frame what it reads at the end of this one.
		void Act() {
			Frame();
			Frame();
			Frame();
		}

		void Frame() {
			Time.time += Step;
			foreach (var script in scripts)
				if (started.Add(script))
					Call(script, "Start");
			foreach (var script in scripts)
				Call(script, "Update");
			Input.escape = false;
			GUI.shown = screen = new List<Widget>();
			foreach (var script in scripts)
				Call(script, "OnGUI");
			GUI.tapped = GUI.slid = null;
			if (Application.next != null)
				Load();
		}

		static void Call(MonoBehaviour script, string method) {
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}

		void Load() {
			Application.loadedLevel = Array.IndexOf(Scenes, Application.next);
			Application.loadedLevelName = Application.next;
			Application.next = null;
			scripts.RemoveAll(script => !script.gameObject.kept);
			MonoBehaviour added = Application.loadedLevel switch {
				0 => new Ads(), 1 => new Menu(), 2 => new Game1(), 3 => new Game2(), 4 => new Game3(), _ => new Instructions()
			};
			foreach (var field in added.GetType().GetFields()) {
				if (field.FieldType == typeof(GUISkin))
					field.SetValue(added, new GUISkin());
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(added, new GUIStyle { name = field.Name });
				if (field.FieldType == typeof(Texture) && added is Game1)
					field.SetValue(added, new Texture { name = field.Name });
			}
			if (added is Game3 game3)
				for (int i = 0; i < game3.Textures.Length; i++)
					game3.Textures[i] = new Texture { name = "pattern" + (i + 1) };
			scripts.Add(added);
		}

		// The last button that shows this text, texture or style name, else the widget numbered so on the screen.
		public void Tap(string what) {
			var widget = screen.LastOrDefault(w => w.kind == "Button" && (w.text == what || w.image == what || w.style == what))
				?? (int.TryParse(what, out int number) && number >= 1 && number <= screen.Count ? screen[number - 1] : null);
			GUI.tapped = widget?.rect ?? throw new ArgumentException("nothing to tap: " + what);
			Act();
		}

		public void Slide(int number, float value) {
			if (number < 1 || number > screen.Count || screen[number - 1].kind != "Slider")
				throw new ArgumentException("no slider " + number);
			GUI.slid = screen[number - 1].rect;
			GUI.slidTo = value;
			Act();
		}

		public void Esc() {
			Input.escape = true;
			Act();
		}

		// Runs the frames of these seconds and answers each one that showed something new.
		public List<string> Wait(float seconds) {
			var shown = new List<string>();
			string last = Show();
			for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--) {
				Frame();
				if (Show() != last)
					shown.Add(Header() + (last = Show()));
			}
			return shown;
		}

		public string Header() {
			return string.Format(CultureInfo.InvariantCulture, "-- {0}, {1:f2} s\n", Application.loadedLevelName, Time.time);
		}

		public string Show() {
			return string.Concat(screen.Select((widget, i) => (i + 1) + " " + widget + "\n"));
		}

		static void Main() {
			var player = new Player(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
			Console.Write(player.Header() + player.Show());
			string line;
			while ((line = Console.ReadLine()) != null) {
				var word = line.Trim().Split(' ', 2);
				var arg = word.Length > 1 ? word[1].Trim() : "";
				try {
					if (word[0] == "tap")
						player.Tap(arg);
					else if (word[0] == "slide")
						player.Slide(int.Parse(arg.Split(' ')[0]), float.Parse(arg.Split(' ').Last(), CultureInfo.InvariantCulture));
					else if (word[0] == "esc")
						player.Esc();
					else if (word[0] == "wait") {
						var shown = player.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
						if (shown.Count > 0) {
							Console.Write(string.Concat(shown));
							continue;
						}
					}
					else {
						Console.WriteLine("commands: tap N | tap TEXT | slide N VALUE | esc | wait SECONDS");
						continue;
					}
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException) {
					Console.WriteLine(e.Message);
					continue;
				}
				Console.Write(player.Header() + player.Show());
			}
		}
	}
}
