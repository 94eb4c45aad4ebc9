// Part of the Play Games plug-in replacement: what PlayGamesPlatform asks of the service's client.
using System;

namespace GooglePlayGames.BasicApi {
	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SignOut();
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void IncrementAchievement(string achievementId, int steps, Action<bool> callback);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
