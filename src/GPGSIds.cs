/// <summary>
/// Gathers eleven string constants in one static class, ten named as achievements and one as a
/// leaderboard, so code passes each identifier by field name. Being const, each value is compiled
/// into every calling assembly, so editing one means rebuilding those callers.
/// </summary>
public static class GPGSIds
{
	public const string achievement_wooowyour_actually_pretty_good = "ACHIEVEMENT_ID_PLACEHOLDER_1";
	public const string achievement_i_havent_even_made_this_far_i_made_the_game = "ACHIEVEMENT_ID_PLACEHOLDER_2";
	/// <summary>
	/// The one leaderboard entry; every other field here is named as an achievement.
	/// </summary>
	public const string leaderboard_daily_swerve_kings = "LEADERBOARD_ID_PLACEHOLDER_1";
	public const string achievement_now_that_was_a_little_harder_phew = "ACHIEVEMENT_ID_PLACEHOLDER_3";
	public const string achievement_this_cannot_be_happening_you_just_might_have_what_it_takes = "ACHIEVEMENT_ID_PLACEHOLDER_4";
	public const string achievement_do_you_do_this_in_real_life_i_hope_not_seriouslydont_do_this_in_real_life = "ACHIEVEMENT_ID_PLACEHOLDER_5";
	public const string achievement_ayeeeeeeeee_you_did_it_you_are_the_swerve_king = "ACHIEVEMENT_ID_PLACEHOLDER_6";
	public const string achievement_5th_wavemaybe_i_didnt_make_this_game_hard_enough = "ACHIEVEMENT_ID_PLACEHOLDER_7";
	public const string achievement_youve_almost_clamied_your_throne_king_in_the_making = "ACHIEVEMENT_ID_PLACEHOLDER_8";
	public const string achievement_dang_no_cap_you_impressing_me_a_little = "ACHIEVEMENT_ID_PLACEHOLDER_9";
	public const string achievement_nice_moves = "ACHIEVEMENT_ID_PLACEHOLDER_10";
}
