/// <summary>
/// Holds six string constants, five named as achievements and one as a leaderboard, so callers pass
/// these identifiers by field name instead of repeating literal text.
/// </summary>
public static class EM_GPGSIds
{
	public const string achievement_swerveking = "EM_ACHIEVEMENT_ID_PLACEHOLDER_1";
	/// <summary>
	/// Only entry here named as a leaderboard rather than an achievement.
	/// </summary>
	public const string leaderboard_swervekings = "EM_LEADERBOARD_ID_PLACEHOLDER_1";
	public const string achievement_beat_your_very_first_wave = "EM_ACHIEVEMENT_ID_PLACEHOLDER_2";
	public const string achievement_silver_king = "EM_ACHIEVEMENT_ID_PLACEHOLDER_3";
	public const string achievement_poop = "EM_ACHIEVEMENT_ID_PLACEHOLDER_4";
	public const string achievement_copper_king = "EM_ACHIEVEMENT_ID_PLACEHOLDER_5";
}
