// Test helper: drives the game as the host does, with its scenes, its commands and its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	static Game() {
		Scenes.Register();
	}

	// A first launch (no preferences, signed out, English), then the scene named and its first frame.
	public static void Start(string scene, string mode = "") {
		PlayerPrefs.DeleteAll();
		PlayGamesPlatform.Activate().SignOut();
		LanguageManager.Instance.ChangeLanguage("en");
		Player.quit = false;
		if (mode != "")
			PlayerPrefs.SetString("gameMode", mode);
		Player.Load(scene);
		Player.Frame();
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands)
			Program.Run(command);
	}

	public static string Show() {
		return Program.Show();
	}

	public static void SignIn() {
		Social.localUser.Authenticate(success => { });
	}

	// What an action prints.
	public static string Output(Action action) {
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(old);
		}
		return output.ToString();
	}

	// A board of that mode, a few frames in, arranged after the pattern.
	public static Board Play(string mode, params string[] pattern) {
		Start("Tablero", mode);
		Run("wait 0.2");
		Arrange(pattern);
		return Board.Current;
	}

	// Moves the board's own tiles with switchPiezas so that each letter of the pattern (top row first,
	// '.' free) shows one colour: 'a' the colour most tiles show, 'b' the next. Free cells get tiles that
	// make no line of three. Every power-up is taken off.
	public static void Arrange(params string[] pattern) {
		Board board = Board.Current;
		List<Tile> tiles = Player.Active<Tile>();
		tiles.ForEach(t => t.power = Tile.PowerUp.NONE);
		List<IGrouping<Color, Tile>> groups = tiles.GroupBy(t => t.getColorActive()).OrderByDescending(g => g.Count()).ToList();
		Dictionary<Color, int> left = groups.ToDictionary(g => g.Key, g => g.Count());
		Color?[,] want = new Color?[5, 5];
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				char c = pattern.Length == 0 ? '.' : pattern[4 - i][j];
				if (c != '.') {
					want[i, j] = groups[c - 'a'].Key;
					left[groups[c - 'a'].Key]--;
				}
			}
		}
		if (!Fill(want, left, 0))
			throw new InvalidOperationException("no arrangement");
		for (int k = 0; k < 25; k++)
			for (int m = k; m < 25; m++)
				if (board.GetTile(m / 5, m % 5).getColorActive() == want[k / 5, k % 5]) {
					board.switchPiezas(k / 5, k % 5, m / 5, m % 5);
					break;
				}
		for (int k = 0; k < 25; k++)
			board.GetTile(k / 5, k % 5).move();
	}

	static bool Fill(Color?[,] want, Dictionary<Color, int> left, int k) {
		if (k == 25)
			return true;
		if (want[k / 5, k % 5] != null)
			return Fill(want, left, k + 1);
		foreach (Color c in left.Keys.Where(c => left[c] > 0).ToList()) {
			want[k / 5, k % 5] = c;
			if (!InLine(want, k / 5, k % 5)) {
				left[c]--;
				if (Fill(want, left, k + 1))
					return true;
				left[c]++;
			}
		}
		want[k / 5, k % 5] = null;
		return false;
	}

	// Whether the cell is in a run of three or more of its colour, along its row or its column.
	static bool InLine(Color?[,] want, int i, int j) {
		Color c = want[i, j].Value;
		int row = 1, column = 1;
		for (int d = j - 1; d >= 0 && want[i, d] == c; d--) row++;
		for (int d = j + 1; d < 5 && want[i, d] == c; d++) row++;
		for (int d = i - 1; d >= 0 && want[d, j] == c; d--) column++;
		for (int d = i + 1; d < 5 && want[d, j] == c; d++) column++;
		return c != Color.black && (row >= 3 || column >= 3);
	}
}
