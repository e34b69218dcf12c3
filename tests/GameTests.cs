/*
 * Drives the Player through taps, slides, escapes and waits, and checks its printed screen for
 * scene changes, scores and records in each game. Each test instance gets its own temporary prefs
 * file, deleted in Dispose, so records saved by one test do not reach another. Open starts a
 * Player, which ends on the Menu, and taps into a scene. Series and PlayGame3 collect what a round
 * shows and then play it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The stand-in's engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh random file name.
	/// </summary>
	string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public void Dispose() {
		File.Delete(prefs);
	}

	Player Open(string scene) {
		var player = new Player(prefs);
		player.Tap(scene);
		return player;
	}

	// What a person reads off the screen and the frames of the next 8 s: each showing of the pattern's group, once.
	static List<string> Series(Player player, string pattern) {
		var frames = new List<string> { player.Show() };
		frames.AddRange(player.Wait(8));
		var series = new List<string>();
		string last = "";
		foreach (var frame in frames) {
			// A frame with no match gives an empty group, which resets last: red, blank, red
			// counts as two reds.
			var shown = Regex.Match(frame, pattern).Groups[1].Value;
			if (shown != "" && shown != last)
				series.Add(shown);
			last = shown;
		}
		return series;
	}

	/// <summary>
	/// "red" gives "RedButtonStyle", a style name that Player.Tap matches.
	/// </summary>
	static string ColourButton(string colour) {
		return char.ToUpper(colour[0]) + colour.Substring(1) + "ButtonStyle";
	}

	static List<string> Patterns(Player player) {
		// Buttons with an image, in screen order; a hidden Game3 slot shows an empty image name.
		return player.screen.Where(w => w.kind == "Button" && w.image != null).Select(w => w.image).ToList();
	}

	// Plays Game3 and puts each pattern back in its place, the first one after a wrong try.
	// A tap on a pattern while it shows, and the slider moved before Check, change nothing.
	static void PlayGame3(Player player) {
		player.Tap("Play");
		// The first ten image buttons are the patterns on show; none may be empty before the hide.
		var top = Patterns(player).Take(10).ToList();
		Assert.DoesNotContain("", top);
		player.Tap(top[0]);
		// The 10 s timeout makes a wait that never returns fail instead of hanging the run; the
		// extra 0.1 s carries it past the hide.
		Assert.True(Task.Run(() => player.Wait(player.scripts.OfType<Game3>().Single().time_to_show + 0.1f)).Wait(10000));
		Assert.All(Patterns(player).Take(10), image => Assert.Equal("", image));
		// After the hide, the lower buttons must hold the same images, in any order.
		Assert.Equal(top.OrderBy(image => image), Patterns(player).Skip(10).OrderBy(image => image));
		// One-based screen number of the first emptied slot, which holds top[0]'s place.
		int first = player.screen.FindIndex(w => w.image != null) + 1;
		// Puts top[1] in top[0]'s slot as the wrong try, before the loop puts every pattern in its
		// own slot.
		player.Tap(top[1]);
		player.Tap(first.ToString());
		for (int i = 0; i < 10; i++) {
			player.Tap(top[i]);
			player.Tap((first + i).ToString());
		}
		player.Slide(player.screen.FindIndex(w => w.kind == "Slider") + 1, 20);
		player.Tap("Check");
	}

	[Fact]
	public void Start_opens_the_Menu_and_Ads_lives_on() {
		var player = new Player(prefs);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("Button \"Instructions\"", player.Show());
		player.Tap("Game1");
		Assert.Single(player.scripts.OfType<Ads>());
	}

	[Fact]
	public void Menu_opens_each_scene_and_BACK_and_Escape_return() {
		var player = new Player(prefs);
		foreach (var scene in new[] { "Game1", "Game2", "Game3", "Instructions" }) {
			player.Tap(scene);
			Assert.Equal(scene, Application.loadedLevelName);
			player.Tap("BACK");
			Assert.Equal("Menu", Application.loadedLevelName);
			player.Tap(scene);
			player.Esc();
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Game1_scores_a_colour_series_fails_a_wrong_colour_and_keeps_its_record() {
		var player = Open("Game1");
		player.Tap("Play");
		var series = Series(player, @"\[(\w+)_off\]");
		Assert.Equal(4, series.Count);
		foreach (var colour in series)
			player.Tap(ColourButton(colour));
		Assert.Contains("Your score: 4", player.Show());

		player = Open("Game1");
		Assert.Contains("Record 4/4", player.Show());
		player.Tap("Play");
		series = Series(player, @"\[(\w+)_off\]");
		// Taps red, or green when the first colour is red, so the first tap is always wrong.
		player.Tap(ColourButton(series[0] == "red" ? "green" : "red"));
		player.Tap(ColourButton(series[0]));
		Assert.Contains("\"Failed!\"", player.Show());
		Assert.Contains("Your score: 0", player.Show());
		player.Tap("Reset Record");
		Assert.Contains("Record 0/0", player.Show());
	}

	[Fact]
	public void Game2_scores_a_number_series_of_the_set_length_and_keeps_the_higher_record() {
		var player = Open("Game2");
		player.Slide(player.screen.FindIndex(w => w.kind == "Slider") + 1, 3);
		player.Tap("Play");
		var series = Series(player, "Button \"(\\d)\" labelStyle");
		Assert.Equal(3, series.Count);
		foreach (var number in series)
			player.Tap(number);
		Assert.Contains("Your score: 3 out of  3", player.Show());
		Assert.Contains("Record 3/3", player.Show());

		player.Tap("Play");
		series = Series(player, "Button \"(\\d)\" labelStyle");
		// Adding one modulo 10 always gives another digit: 9 becomes 0.
		player.Tap(((int.Parse(series[0]) + 1) % 10).ToString());
		player.Tap(series[0]);
		Assert.Contains("Your score: 0", player.Show());
		// A score of 0 is lower than 3, so the record stays.
		Assert.Contains("Record 3/3", player.Show());
		player.Tap("Reset Record");
		Assert.Contains("Record 0/0", player.Show());
	}

	[Fact]
	public void Game3_hides_the_patterns_and_scores_them_put_back_with_the_time() {
		var player = Open("Game3");
		// Check before any play scores zero with zero time.
		player.Tap("Check");
		Assert.Contains("Your score: 0 Memorizing time 0 s", player.Show());
		Assert.Contains("Record 0 / 0 s", player.Show());
		PlayGame3(player);
		Assert.Contains("Your score: 10 Memorizing time 3 s", player.Show());
		Assert.Contains("Record 10 / 3 s", player.Show());
		player.Tap("Reset Record");
		Assert.Contains("Record 0 / 0 s", player.Show());
	}

	[Fact]
	public void Game3_record_takes_the_same_score_only_in_a_shorter_time() {
		var player = Open("Game3");
		int slider = player.screen.FindIndex(w => w.kind == "Slider") + 1;
		// Each pair is the slider time and the expected record: 4 sets 4, 2 lowers it to 2, and 4
		// again keeps 2.
		foreach (var (time, record) in new[] { (4, 4), (2, 2), (4, 2) }) {
			player.Slide(slider, time);
			PlayGame3(player);
			Assert.Contains("Your score: 10 Memorizing time " + time + " s", player.Show());
			Assert.Contains("Record 10 / " + record + " s", player.Show());
		}
	}

	[Fact]
	public void Instructions_show_the_three_games_and_BACK_returns() {
		var player = Open("Instructions");
		foreach (var game in new[] { "\" Game1:", "\" Game2:", "\" Game3:" })
			Assert.Contains(game, player.Show());
		player.Tap("BACK");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
