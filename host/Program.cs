// The start: plays the Unity player's part. It builds the scenes, runs frames at 1/30 s and reads the
// player's commands from standard input, one a line (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program {
	static readonly Color[] colors = { new Color32(255, 50, 50, 255), new Color32(86, 139, 255, 255), new Color32(255, 241, 45, 255),
		new Color32(102, 178, 88, 255), new Color32(255, 152, 45, 255), new Color32(125, 46, 166, 255), Color.black };
	const string letters = "RBYGOPK";

	public static void Main() {
		// The device keeps PlayerPrefs between launches.
		PlayerPrefs.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "TileFlip", "PlayerPrefs.txt"));
		Time.deltaTime = 1f / 30;
		Scenes.Register();
		Player.Load("Splash");
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
			}
		}
		PlayerPrefs.Save();
	}

	// One command: wait S, tap X Y, swipe X1 Y1 X2 Y2, back or show (points on the 480x800 screen, origin top left).
	public static void Run(string line) {
		string[] a = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		float[] n = a.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		switch (a[0]) {
		case "wait":
			for (int i = 0; i < Math.Round(n[0] / Time.deltaTime) && !Player.quit; i++)
				Player.Frame();
			break;
		case "tap":
			Player.Touch(n[0], n[1], true);
			Player.Touch(n[0], n[1], false);
			break;
		case "swipe":
			Player.Touch(n[0], n[1], true);
			Player.Touch(n[2], n[3], false);
			break;
		case "back":
			Player.Back();
			break;
		case "show":
			Console.Write(Show());
			break;
		default:
			Console.WriteLine("unknown command: " + a[0] + " (wait, tap, swipe, back, show)");
			break;
		}
	}

	// The scene, what the last OnGUI pass drew, the active GUITexts and GUITextures, and on the board
	// the background and the tiles, top row first.
	public static string Show() {
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (string d in Player.drawn)
			s.Append(d + "\n");
		foreach (GUIText t in Player.Active<GUIText>())
			s.Append("GUIText \"" + t.text + "\"\n");
		foreach (GUITexture t in Player.Active<GUITexture>())
			s.Append("GUITexture \"" + (t.texture == null ? "" : t.texture.name) + "\"\n");
		if (Board.Current != null) {
			s.Append("background " + Camera.main.backgroundColor + "\n");
			for (int i = Board.Current.BOARD_ROW - 1; i >= 0; i--) {
				for (int j = 0; j < Board.Current.BOARD_COL; j++) {
					Tile t = Board.Current.GetTile(i, j);
					int c = Array.IndexOf(colors, t.getColorActive());
					s.Append(c < 0 ? '?' : letters[c]).Append(t.power == Tile.PowerUp.NONE ? "" : "+" + t.power).Append(j < Board.Current.BOARD_COL - 1 ? " " : "\n");
				}
			}
		}
		return s.ToString();
	}
}
