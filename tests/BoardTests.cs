// The rules the board rests on: the line scan, power-ups, multipliers, bonus time, levels, the end of a
// game and swipes. Tile (row, column) is at screen point (80 + 80 * column, 720 - 80 * row).
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests {
	/// <summary>
	/// A row of free cells, which Game.Arrange fills with tiles that make no line of three.
	/// </summary>
	const string Free = ".....";

	[Fact]
	public void LinesOf3_4_5ScoreAtTheRowEndTheMiddleAndDownAColumn() {
		// Pattern rows run from the top row down, so the first string is row 4, and "..aaa" takes
		// its last three columns. Three tiles score 30, four score 50 and five score 70, so each
		// tile past the third adds 20.
		Board board = Game.Play("TimeAttack", "..aaa", Free, Free, Free, Free);
		Player.Frame();
		Assert.Equal(30, board.score);

		board = Game.Play("TimeAttack", "aaaa.", Free, Free, Free, Free);
		Player.Frame();
		Assert.Equal(50, board.score);

		board = Game.Play("TimeAttack", ".a...", ".a...", ".a...", ".a...", ".a...");
		Player.Frame();
		Assert.Equal(70, board.score);
		// (2, 1) is the middle of the five-tile column.
		Assert.True(board.GetTile(2, 1).animation.IsPlaying("destroy"));
	}

	[Fact]
	public void ARunStillAnimatingWaitsForItsEnd() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		// (4, 1) is in the run, so its animation holds the whole run back for this frame.
		board.GetTile(4, 1).animation.Play("move1");
		Player.Frame();
		Assert.Equal(0, board.score);
		Game.Run("wait 0.3");
		Assert.Equal(30, board.score);
	}

	[Fact]
	public void BlackTilesNeverMakeALine() {
		Board board = Game.Play("Survival", "aaa..", Free, Free, Free, Free);
		// At this score the level is past 5, so black tiles appear, as the level test below shows.
		board.score = 30000;
		Player.Frame();
		Game.Run("wait 0.6");
		// Five cells shown with single spaces make a 9-character line, and the destroyed run is
		// expected to come back as three black tiles.
		Assert.StartsWith("K K K", Game.Show().Split('\n').First(l => l.Length == 9));
		int score = board.score;
		Game.Run("wait 0.5");
		// The three black tiles side by side add nothing in the next half second.
		Assert.Equal(score, board.score);
	}

	[Fact]
	public void BombClearsTheTilesAroundIt() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		board.GetTile(4, 1).power = Tile.PowerUp.BOMB;
		Player.Frame();
		// The bomb at (4, 1) is in the top row, so its neighbours off the line are (3, 0), (3, 1)
		// and (3, 2): 3 tiles at 10 points each.
		Assert.Equal(30 + 3 * 10, board.score);
		Assert.True(board.GetTile(3, 0).animation.IsPlaying("destroy"));
		// The bomb reaches only one cell, so row 2 is untouched.
		Assert.False(board.GetTile(2, 0).animation.IsPlaying("destroy"));
	}

	[Fact]
	public void PaintClearsEveryTileOfItsColour() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		Color colour = board.GetTile(4, 0).getColorActive();
		int count = Player.Active<Tile>().Count(t => t.getColorActive() == colour);
		board.GetTile(4, 0).power = Tile.PowerUp.PAINT;
		Player.Frame();
		// The line scores 30, and every other tile of its colour adds 10.
		Assert.Equal(30 + (count - 3) * 10, board.score);
	}

	[Fact]
	public void FreezeStopsTheTilesFor5s() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		// With sound on, the timer audio plays at full volume while the tiles are frozen and falls
		// silent when they thaw.
		PlayerPrefs.SetInt("Sound", 1);
		board.GetTile(4, 2).power = Tile.PowerUp.FREEZE;
		Player.Frame();
		Assert.True(board.freezed);
		Assert.Equal(1, GameObject.Find("AudioTimer").audio.volume);
		Game.Run("wait 4.9");
		Assert.True(board.freezed);
		Assert.DoesNotContain(Player.Active<Tile>(), t => t.animation.IsPlaying("RotacionPieza"));
		// The freeze ends between 4.9 s and 5.1 s after the frame that made it.
		Game.Run("wait 0.2");
		Assert.False(board.freezed);
		Assert.Equal(0, GameObject.Find("AudioTimer").audio.volume);
	}

	[Fact]
	public void MultipliersApplyOneAfterAnother() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		board.GetTile(4, 0).power = Tile.PowerUp.X2;
		board.GetTile(4, 1).power = Tile.PowerUp.X3;
		Player.Frame();
		// The multipliers apply one after the other: 30 × 2 × 3 = 180.
		Assert.Equal(30 * 6, board.score);
	}

	[Fact]
	public void ATimePowerUpAddsItsSecondsOnceBesideABomb() {
		Board board = Game.Play("Survival", "aaa..", Free, Free, Free, Free);
		board.GetTile(4, 0).power = Tile.PowerUp.BOMB;
		board.GetTile(4, 2).power = Tile.PowerUp.TIME1;
		float timer = board.timer;
		Player.Frame();
		// The line and the two tiles the bomb clears: 50 points, 0.075 s each, and 1 s.
		Assert.Equal(50, board.score);
		// The frame first costs one deltaTime, then 50 × 0.075 = 3.75 s and the power-up's 1 s are
		// added.
		Assert.Equal(timer - Time.deltaTime + 50 * 0.075f + 1, board.timer, 3);
		// The label shows the gain of 3.75 + 1 = 4.75 seconds.
		Assert.Contains("Label \"+4.75s\"", Game.Show());
	}

	[Fact]
	public void BonusTimeOnlyInSurvival() {
		Board board = Game.Play("TimeAttack", "aaa..", Free, Free, Free, Free);
		board.GetTile(4, 2).power = Tile.PowerUp.TIME3;
		float timer = board.timer;
		Player.Frame();
		Assert.Equal(30, board.score);
		// In Time Attack the timer only loses the frame's deltaTime.
		Assert.Equal(timer - Time.deltaTime, board.timer, 3);

		board = Game.Play("Survival", "aaa..", Free, Free, Free, Free);
		board.GetTile(4, 2).power = Tile.PowerUp.TIME3;
		timer = board.timer;
		Player.Frame();
		// Survival adds 30 × 0.075 = 2.25 s for the line plus 3 s for TIME3.
		Assert.Equal(timer - Time.deltaTime + 30 * 0.075f + 3, board.timer, 3);
	}

	[Fact]
	public void SurvivalLevelsFollowTheScoreAndBlackTilesStartAtLevel5() {
		Board board = Game.Play("Survival");
		// Each pair is a score and the level it gives, so the thresholds are 400, 1000, 1750, 2750
		// and 4000, and 6500 gives level 8. One frame a score lets the board update.
		int[,] levels = { { 0, 1 }, { 399, 1 }, { 400, 2 }, { 999, 2 }, { 1000, 3 }, { 1750, 4 }, { 2749, 4 }, { 2750, 5 }, { 3999, 5 }, { 4000, 6 }, { 6500, 8 } };
		for (int n = 0; n < levels.GetLength(0); n++) {
			board.score = levels[n, 0];
			Player.Frame();
			Assert.Equal(levels[n, 1], board.level);
			Assert.Equal(levels[n, 1] >= 5, board.GetTile(0, 0).enableBlackTiles);
		}
		// At level 8 the black-tile chance is 0.8.
		Assert.Equal(0.8f, board.GetTile(0, 0).probabilityBlackTile, 3);
	}

	[Fact]
	public void TheEndWritesTheRecordKeys() {
		Board board = Game.Play("TimeAttack");
		board.score = 500;
		// 0.01 s is less than one frame of 1/30 s, so this frame ends the game and finish loads at
		// its end.
		board.timer = 0.01f;
		Player.Frame();
		Assert.Equal("finish", Application.loadedLevelName);
		Assert.Equal(500, PlayerPrefs.GetInt("maxScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("newRecord"));
		Assert.Equal(500, PlayerPrefs.GetInt("lastScore"));
		Assert.False(PlayerPrefs.HasKey("lastTime"));

		// Loading the scene directly, and not through Game.Start, keeps the preferences from the
		// first game.
		Player.Load("Tablero");
		Player.Frame();
		Board.Current.score = 400;
		Board.Current.timer = 0.01f;
		Player.Frame();
		Assert.Equal(500, PlayerPrefs.GetInt("maxScore"));
		// A lower score keeps the maximum and clears newRecord.
		Assert.Equal(0, PlayerPrefs.GetInt("newRecord"));
		Assert.Equal(400, PlayerPrefs.GetInt("lastScore"));

		board = Game.Play("Survival");
		board.score = 90;
		board.timer = 0.01f;
		Player.Frame();
		Assert.Equal(90, PlayerPrefs.GetInt("maxScoreSurvival"));
		Assert.Equal(1, PlayerPrefs.GetInt("newRecord"));
		// Survival keys its record apart from Time Attack, and lastTime here is 8/30 ≈ 0.2667 s,
		// eight frames of 1/30 s.
		Assert.Equal(0.2667f, PlayerPrefs.GetFloat("lastTime"), 3);
		// Game.Start deleted the Time Attack keys.
		Assert.False(PlayerPrefs.HasKey("maxScore"));
	}

	[Fact]
	public void ASwipeSwapsWithTheNeighbourThatWay() {
		// From (row, column), a swipe by (dx, dy) pixels, to (row, column); an edge or a short swipe keeps it.
		int[,] swipes = { { 0, 0, 0, -100, 1, 0 }, { 0, 0, 100, 0, 0, 1 }, { 2, 2, 0, 100, 1, 2 }, { 2, 2, -100, 0, 2, 1 },
			{ 0, 0, 0, 100, 0, 0 }, { 0, 0, -100, 0, 0, 0 }, { 4, 4, 0, -100, 4, 4 }, { 4, 4, 100, 0, 4, 4 }, { 2, 2, 20, 0, 2, 2 } };
		for (int n = 0; n < swipes.GetLength(0); n++) {
			Game.Start("Tablero", "TimeAttack");
			Tile tile = Board.Current.GetTile(swipes[n, 0], swipes[n, 1]);
			int x = 80 + 80 * swipes[n, 1], y = 720 - 80 * swipes[n, 0];
			Game.Run("swipe " + x + " " + y + " " + (x + swipes[n, 2]) + " " + (y + swipes[n, 3]), "wait 0.3");
			Assert.Same(tile, Board.Current.GetTile(swipes[n, 4], swipes[n, 5]));
			// A tile's world position is (column, row, 0).
			Assert.Equal(new Vector3(swipes[n, 5], swipes[n, 4], 0), tile.transform.position);
		}
		// A press off the board takes no tile, not even the one pressed before.
		Game.Start("Tablero", "TimeAttack");
		Tile pressed = Board.Current.GetTile(2, 2);
		// The tap at (240, 560) is tile (2, 2), since 80 + 80 × 2 = 240 and 720 − 80 × 2 = 560.
		// The swipe starts at y = 100, which is (720 − 100) / 80 = 7.75 rows up, off the board.
		Game.Run("tap 240 560", "swipe 240 100 340 100", "wait 0.3");
		Assert.Same(pressed, Board.Current.GetTile(2, 2));
	}
}
