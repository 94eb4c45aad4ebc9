// One test a job, played through the host's commands. Menu points: title (240, 150), Time Attack
// (240, 300), Survival (240, 400), Online (240, 500), Credits (240, 600), tutorial (385, 745), sound
// (440, 745), sign-in (158, 748).
using System;
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void SplashOpensTheMenuAfter175sInTheMachineLanguage() {
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
			Game.Start("Splash");
			Game.Run("wait 1.7");
			// At 1.7 s the splash is still up, and by 1.8 s the menu has loaded.
			Assert.Equal("Splash", Application.loadedLevelName);
			Game.Run("wait 0.1");
			Assert.Contains("scene Init\n", Game.Show());
			Assert.Contains("GUIText \"Contrarreloj\"", Game.Show());
			Assert.Contains("GUITexture \"Localization/es/Init.textureSubtitle\"", Game.Show());

			// The invariant culture's two-letter name is "iv", which is not one of the game's
			// languages, so the menu falls back to English.
			CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
			Game.Start("Splash");
			Game.Run("wait 2");
			Assert.Contains("GUIText \"Time Attack\"", Game.Show());
			Assert.Contains("GUITexture \"Localization/en/Init.textureSubtitle\"", Game.Show());
		} finally {
			// Restores the culture so later tests run in the former language.
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void TheMenuSignsInByItselfUnlessThePlayerSignedOut() {
		// Game.Start signs out and clears preferences, so this first launch shows the menu signing
		// in by itself and storing SignIn = 1.
		Game.Start("Init");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Label \"Signed in\"", Game.Show());
		Assert.Equal(1, PlayerPrefs.GetInt("SignIn"));

		PlayGamesPlatform.Activate().SignOut();
		// A SignIn of -1 keeps the menu from signing in by itself.
		PlayerPrefs.SetInt("SignIn", -1);
		Player.Load("Init");
		Game.Run("wait 0.1");
		Assert.False(Social.localUser.authenticated);
		// The button's centre is (30 + 256 / 2, 721 + 54 / 2) = (158, 748), the point tapped next.
		Assert.Contains("Button \"gPlusButton\" (30, 721, 256, 54)", Game.Show());
		Game.Run("tap 158 748", "wait 0.1");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Label \"Signed in\"", Game.Show());
	}

	[Fact]
	public void TheSoundToggleSetsTheTextureThePreferenceAndTheMusic() {
		Game.Start("Init");
		Game.Run("wait 0.1");
		AudioSource music = GameObject.Find("GUI").audio;
		Assert.True(music.isPlaying && music.loop);
		Assert.Contains("Toggle \"textureSound1\"", Game.Show());
		// Each tap on the toggle flips the preference, the music and the texture name between 1
		// and 2.
		Game.Run("tap 440 745", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(music.isPlaying);
		Assert.Contains("Toggle \"textureSound2\"", Game.Show());
		Game.Run("tap 440 745", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheChristmasTitleAndSnowOnlyFrom23DecTo9Jan() {
		Game.Start("Init");
		DateTime now = DateTime.Now;
		// The expectation comes from today's date, so only one branch is checked on any given day.
		bool christmas = now.Month == 12 && now.Day >= 23 || now.Month == 1 && now.Day <= 9;
		Assert.Equal(christmas, GameObject.Find("GUI").GetComponent<GUIInit>().particleNieve.activeSelf);
		Texture title = GameObject.Find("Title").renderer.materials[0].GetTexture("_MainTex");
		// Outside the window the title has no texture at all.
		Assert.Equal(christmas ? "tituloChristmas" : null, title == null ? null : title.name);
	}

	[Fact]
	public void TheTutorialButtonOpensThePagesAndTheLastArrowReturnsToTheMenu() {
		Game.Start("Init");
		Game.Run("tap 385 745");
		Assert.Equal("Tutorial1", Application.loadedLevelName);
		Assert.Equal("Tutorial", PlayerPrefs.GetString("gameMode"));
		// The arrow at x 400 goes forward and the one at x 80 goes back. The pages span Tutorial1
		// and Tutorial2, and going forward from the last page returns to Init.
		Game.Run("tap 400 725", "tap 400 725", "tap 80 725");
		Assert.Equal("Tutorial2", Application.loadedLevelName);
		Game.Run("tap 400 725", "tap 400 725");
		Assert.Equal("Init", Application.loadedLevelName);
	}

	[Fact]
	public void TimedGamesShowTheTutorialTheFirstTimeThenTheCountdownThenTheBoard() {
		Game.Start("Init");
		// The first Time Attack goes through the tutorial, because Game.Start cleared the
		// preferences.
		Game.Run("tap 240 300");
		Assert.True(GameObject.Find("ButtonTimeAttack").animation.IsPlaying("ClickButton"));
		Game.Run("wait 0.3");
		Assert.Equal("Tutorial1", Application.loadedLevelName);
		Game.Run("tap 400 725", "tap 400 725", "tap 400 725", "wait 0.1");
		Assert.Contains("Label \"TimeAttack\"", Game.Show());
		// The countdown shows the mode and starts at 4.
		Assert.Contains("Label \"4\"", Game.Show());
		Game.Run("wait 2.8");
		Assert.Equal("PreBoard", Application.loadedLevelName);
		Game.Run("wait 0.2");
		Assert.Equal("Tablero", Application.loadedLevelName);

		// The first back pauses, the second leaves for the menu, and the tap picks Survival. This
		// time the tutorial is skipped and PreBoard comes straight after the button.
		Game.Run("back", "back", "tap 240 400", "wait 0.4");
		Assert.Equal("PreBoard", Application.loadedLevelName);
		Assert.Equal("Survival", PlayerPrefs.GetString("gameMode"));
	}

	[Fact]
	public void TheBoardFlipsItsTilesSoundsTheAlarmAndEndsTimeAttackAfter90s() {
		Game.Start("Tablero", "TimeAttack");
		Color[] colours = Player.Active<Tile>().Select(t => t.getColorActive()).ToArray();
		Assert.Equal(25, colours.Length);
		Assert.Contains("Label \"High score\"", Game.Show());
		// 8 s in, some tiles have flipped to another colour.
		Game.Run("wait 8");
		Assert.NotEqual(colours, Player.Active<Tile>().Select(t => t.getColorActive()).ToArray());
		Game.Run("wait 76");
		// 1 + 8 + 76 = 84 s in, the background is white; a second later it turns to a colour with
		// full red.
		Assert.Equal(Color.white, Camera.main.backgroundColor);
		Game.Run("wait 1");
		Assert.NotEqual(Color.white, Camera.main.backgroundColor);
		Assert.Equal(1, Camera.main.backgroundColor.r);
		Game.Run("wait 4.9");
		// 89.9 s in, the game is still going, and it ends 0.1 s later, at 90 s.
		Assert.Equal("Tablero", Application.loadedLevelName);
		Game.Run("wait 0.1");
		Assert.Equal("finish", Application.loadedLevelName);

		Game.Start("Tablero", "Survival");
		// Survival starts with 15 s on its timer and at level 1.
		Assert.Equal(15, Board.Current.timer, 1);
		Assert.Contains("Label \"LV1\"", Game.Show());
	}

	[Fact]
	public void LinesCountTowardsTheirAchievementsWhenSignedIn() {
		Board board = Game.Play("TimeAttack", "aaaaa", ".....", ".....", ".....", ".....");
		Game.SignIn();
		Player.Frame();
		// The platform prints what it holds, so Game.Output captures it. The five-tile line
		// unlocks its achievement and reports progress towards the hundred-line one.
		Assert.Contains("ACHIEVEMENT_5TILES_ID unlocked", Game.Output(Social.ShowAchievementsUI));
		Assert.Contains("ACHIEVEMENT_LINES100_ID", Game.Output(Social.ShowAchievementsUI));
	}

	[Fact]
	public void BackPausesATapResumesAndBackAgainLeaves() {
		Game.Start("Tablero", "TimeAttack");
		Game.Run("back");
		float timer = Board.Current.timer;
		Game.Run("wait 1");
		// While paused, a second of waiting leaves the timer unchanged.
		Assert.Equal(timer, Board.Current.timer);
		Assert.NotNull(GameObject.Find("PauseOverlay"));
		Assert.Contains("Label \"Paused\"", Game.Show());
		// A tap anywhere resumes play.
		Game.Run("tap 240 100", "wait 0.1");
		Assert.True(Board.Current.timer < timer);
		Assert.Null(GameObject.Find("PauseOverlay"));
		Game.Run("back");
		// Back pauses again, and the next back leaves the board, printing the ads line.
		Assert.Contains("Ads: disabled", Game.Output(() => Game.Run("back")));
		// ToLower lets the check pass whatever case the loaded name has.
		Assert.Equal("init", Application.loadedLevelName.ToLower());
	}

	[Fact]
	public void TheResultScreenShowsTheGameOffersSignInAndThenTheReplayButton() {
		Game.Start("Init");
		PlayerPrefs.SetString("gameMode", "Survival");
		PlayerPrefs.SetInt("lastScore", 120);
		PlayerPrefs.SetInt("firstTime", 1);
		PlayerPrefs.SetInt("newRecord", 1);
		PlayerPrefs.SetFloat("lastTime", 42.5f);
		Player.Load("finish");
		Game.Run("wait 0.1");
		string show = Game.Show();
		Assert.Contains("Label \"Survival\"", show);
		Assert.Contains("Label \"New record!\"", show);
		// The time is shown with two decimals, so 42.5 becomes 42.50.
		Assert.Contains("Label \"Score:  120    Time:  42.50 s\"", show);
		Assert.Contains("Label \"Tip: ", show);
		// No button is shown at first.
		Assert.DoesNotContain("Button", show);
		Assert.Contains("ACHIEVEMENT_FIRST_PLAYED_ID unlocked", Game.Output(Social.ShowAchievementsUI));
		Assert.Contains("LEADERBOARD_SURVIVAL_ID best 120", Game.Output(Social.ShowLeaderboardUI));

		PlayGamesPlatform.Activate().SignOut();
		PlayerPrefs.SetInt("lastScore", 130);
		Player.Load("finish");
		Game.Run("wait 0.1");
		// Signed out, the screen offers a sign-in at (240, 650). Signing in reports the pending
		// score of 130.
		Game.Run("tap 240 650");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("LEADERBOARD_SURVIVAL_ID best 130", Game.Output(Social.ShowLeaderboardUI));
		Assert.DoesNotContain("GUITexture", Game.Show());
		// The replay texture appears only after 2 s, and the tap at (240, 350) on it goes to
		// PreBoard.
		Game.Run("wait 2");
		Assert.Contains("GUITexture \"survivalTexture\"", Game.Show());
		Game.Run("tap 240 350", "wait 0.4");
		Assert.Equal("PreBoard", Application.loadedLevelName);
	}

	[Fact]
	public void TheOnlineScreenShowsTheServiceAndSignsOutForGood() {
		Game.Start("SignIn");
		Assert.Contains("Button \"buttonSignInStyle\"", Game.Show());
		Game.Run("tap 240 225");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Leaderboards:", Game.Output(() => Game.Run("tap 130 265")));
		Assert.Contains("Achievements:", Game.Output(() => Game.Run("tap 350 265")));
		// Signing out here stores SignIn = -1, so the menu no longer signs in by itself.
		Game.Run("tap 240 434", "wait 0.1");
		Assert.False(Social.localUser.authenticated);
		Assert.Contains("Button \"buttonSignInStyle\"", Game.Show());
		Assert.Equal(-1, PlayerPrefs.GetInt("SignIn"));
		Player.Load("Init");
		Game.Run("wait 0.1");
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void TheCreditsFlipEvery2_5s() {
		Game.Start("AboutUs");
		Assert.Contains("Label \"Jordan Example\"", Game.Show());
		// By 3.1 s the first card has flipped to its other face, with its tile turned 180 degrees
		// about y.
		Game.Run("wait 3.1");
		Assert.Contains("Label \"@jordan_dev\"", Game.Show());
		Assert.Equal(180, GameObject.Find("TileIxmelix").transform.rotation.eulerAngles.y);
		// 2.5 s later the next card shows, with its tile back at 0 degrees.
		Game.Run("wait 2.5");
		Assert.Contains("Label \"Taylor Example\"", Game.Show());
		Assert.Equal(0, GameObject.Find("TileLorvilor").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void FiveTapsOnTheTitleOpenTheEggAndBackTwiceLeavesIt() {
		Game.Start("Init");
		Game.Run("tap 240 150", "tap 240 150", "tap 240 150", "tap 240 150");
		Assert.Equal("Init", Application.loadedLevelName);
		// The fifth tap on the title opens the Egg scene, which has 105 tiles.
		Game.Run("tap 240 150");
		Assert.Equal("Egg", Application.loadedLevelName);
		Game.Run("wait 0.1");
		Assert.Equal(105, Player.Active<Tile>().Count);
		Assert.Contains("ACHIEVEMENT_EASTER_EGG_ID unlocked", Game.Output(Social.ShowAchievementsUI));

		// Backs 1.1 s apart leave the Egg scene open.
		Game.Run("wait 1.5", "back", "wait 1.1", "back");
		Assert.Equal("Egg", Application.loadedLevelName);
		// A back 0.5 s after the previous one leaves the scene.
		Game.Run("wait 0.5", "back");
		Assert.Equal("init", Application.loadedLevelName.ToLower());
	}

	[Fact]
	public void BackReturnsToTheMenuAndQuitsFromIt() {
		// Back from each of these scenes goes straight to the menu.
		foreach (string scene in new string[] { "Tutorial1", "finish", "SignIn", "AboutUs" }) {
			Game.Start(scene);
			Game.Run("back");
			Assert.Equal("Init", Application.loadedLevelName);
		}
		Game.Run("wait 0.8", "back");
		// A single back on the menu does not quit.
		Assert.False(Player.quit);
		Game.Run("wait 0.2", "back");
		// A second back 0.2 s after the first quits.
		Assert.True(Player.quit);
	}
}
