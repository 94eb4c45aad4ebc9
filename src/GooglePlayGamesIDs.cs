/*
 * Holds the Google Play Games identifier strings for two leaderboards and thirteen achievements as
 * static fields, grouped by kind, so other code can refer to them by field name instead of
 * repeating literals. The fields are static but neither readonly nor const, so any code can
 * reassign one at runtime and every later reader sees the new value.
 */
using UnityEngine;
public static class GooglePlayGamesIDs {
	
	//Leaderboards
    public static string leaderBoardSurvival="LEADERBOARD_SURVIVAL_ID";
	public static string leaderBoardTimeAttack="LEADERBOARD_TIME_ATTACK_ID";
	
	//Achievements
	public static string achievementLevel2 ="ACHIEVEMENT_LEVEL2_ID";
	public static string achievementLevel3 = "ACHIEVEMENT_LEVEL3_ID";
	public static string achievementLevel4 = "ACHIEVEMENT_LEVEL4_ID";
	public static string achievementLevel5 = "ACHIEVEMENT_LEVEL5_ID";
	public static string achievementLevel10 = "ACHIEVEMENT_LEVEL10_ID";
	public static string achievementLines100 = "ACHIEVEMENT_LINES100_ID";
	public static string achievementLines1000 = "ACHIEVEMENT_LINES1000_ID";
	public static string achievementLines10000 = "ACHIEVEMENT_LINES10000_ID";
	public static string achievement5Tiles = "ACHIEVEMENT_5TILES_ID";
	public static string achievementFirstPlayed = "ACHIEVEMENT_FIRST_PLAYED_ID";
	public static string achievementLoserOrWinner = "ACHIEVEMENT_LOSER_OR_WINNER_ID";
	public static string achievementBearGrylls = "ACHIEVEMENT_BEAR_GRYLLS_ID";
	public static string achievementEasterEgg = "ACHIEVEMENT_EASTER_EGG_ID";	
}
