// Stand-in for the Unity engine: the Social API, which forwards to the active platform, and the
// device's Java bridge, which answers only the device language.
using System;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine {
	public static class Social {
		/// <summary>
		/// Null until the host sets it, so every member below throws until then; Unity instead
		/// starts with a default local platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}
		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}

	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		// java.util.Locale's getLanguage: the machine's language.
		public T Call<T>(string methodName, params object[] args) {
			// Only Locale's language is answered, from the machine's UI culture; any other call
			// throws, where Unity calls into Java.
			if (className == "java/util/Locale" && methodName == "getLanguage")
				return (T)(object)CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			throw new NotSupportedException(className + "." + methodName);
		}

		// java.util.Locale's getDefault: the machine's locale.
		public T CallStatic<T>(string methodName, params object[] args) {
			if (className == "java/util/Locale" && methodName == "getDefault")
				return (T)(object)new AndroidJavaObject(className);
			throw new NotSupportedException(className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
