// Stand-in for the Play Games service on Android: sign-in succeeds for a local player; achievements
// and each leaderboard's best score are kept in memory, and the two Show...UI calls print them.
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android {
	public class AndroidClient : IPlayGamesClient {
		bool signedIn;
		readonly HashSet<string> unlocked = new HashSet<string>();
		readonly SortedDictionary<string, int> steps = new SortedDictionary<string, int>();
		readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();

		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			// Sign-in succeeds at once here with no account or network, unlike the real client,
			// where it can fail.
			callback(true);
		}

		public bool IsAuthenticated() {
			return signedIn;
		}

		public void SignOut() {
			signedIn = false;
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback) {
			if (signedIn)
				unlocked.Add(achievementId);
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback) {
			if (signedIn) {
				int done;
				this.steps.TryGetValue(achievementId, out done);
				// Steps only add up here; reaching an achievement's total never unlocks it, as the
				// real service would.
				this.steps[achievementId] = done + steps;
			}
			callback(signedIn);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) {
			long old;
			if (signedIn && (!best.TryGetValue(leaderboardId, out old) || score > old))
				best[leaderboardId] = score;
			callback(signedIn);
		}

		public void ShowAchievementsUI() {
			Debug.Log("Achievements:");
			foreach (string id in unlocked)
				Debug.Log("  " + id + " unlocked");
			foreach (KeyValuePair<string, int> s in steps)
				Debug.Log("  " + s.Key + " " + s.Value + " steps");
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Leaderboards:");
			foreach (KeyValuePair<string, long> b in best)
				Debug.Log("  " + b.Key + " best " + b.Value);
		}
	}
}
