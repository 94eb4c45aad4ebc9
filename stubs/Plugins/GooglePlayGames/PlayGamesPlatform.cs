// Replacement for the Play Games plug-in's social platform: Unity's Social calls, handed on to the
// client that PlayGamesClientFactory gives.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;
		static PlayGamesPlatform instance;

		readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
		readonly PlayGamesLocalUser user;

		PlayGamesPlatform() {
			user = new PlayGamesLocalUser(this);
		}

		// Makes the one instance the active social platform.
		public static PlayGamesPlatform Activate() {
			if (instance == null)
				instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return user; } }

		internal bool IsAuthenticated() {
			return client.IsAuthenticated();
		}

		internal void Authenticate(Action<bool> callback) {
			Log("Authenticate");
			client.Authenticate(callback);
		}

		// Progress of 100 or more unlocks the achievement.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Log("ReportProgress " + achievementID + " " + progress);
			// Below 100 nothing is recorded and the callback gets true, whereas the plug-in
			// reveals an achievement at zero and sets steps from the percentage for incremental
			// ones.
			if (progress >= 100)
				client.UnlockAchievement(achievementID, callback);
			else
				callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			Log("ReportScore " + board + " " + score);
			client.SubmitScore(board, score, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			Log("IncrementAchievement " + achievementID + " " + steps);
			client.IncrementAchievement(achievementID, steps, callback);
		}

		public void ShowAchievementsUI() {
			client.ShowAchievementsUI();
		}

		public void ShowLeaderboardUI() {
			client.ShowLeaderboardUI();
		}

		public void SignOut() {
			Log("SignOut");
			client.SignOut();
		}

		static void Log(string message) {
			if (DebugLogEnabled)
				Debug.Log("[Play Games] " + message);
		}
	}

	// The signed-in player, as Unity's Social.localUser sees it.
	public class PlayGamesLocalUser : ILocalUser {
		readonly PlayGamesPlatform platform;

		internal PlayGamesLocalUser(PlayGamesPlatform platform) {
			this.platform = platform;
		}

		public bool authenticated { get { return platform.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback) {
			platform.Authenticate(callback);
		}
	}
}
