/// <summary>
/// Holds string IDs for achievements named by score milestones from 50 to 5000, and for one
/// high-score leaderboard. Because each field is const, its value is inlined into calling code at
/// compile time, so changing one means rebuilding every assembly that uses it. The order of
/// declaration carries no meaning, since callers refer to each ID by its field name.
/// </summary>
public static class GPGSIds
{

	
	public const string achievement_score_3000 = "<ACHIEVEMENT_SCORE_3000_ID>"; // <GPGSID>
	public const string achievement_score_2000 = "<ACHIEVEMENT_SCORE_2000_ID>"; // <GPGSID>
	public const string achievement_score_250 = "<ACHIEVEMENT_SCORE_250_ID>"; // <GPGSID>
	public const string achievement_score_50 = "<ACHIEVEMENT_SCORE_50_ID>"; // <GPGSID>
	public const string leaderboard_high_score = "<LEADERBOARD_HIGH_SCORE_ID>"; // <GPGSID>
	public const string achievement_score_5000 = "<ACHIEVEMENT_SCORE_5000_ID>"; // <GPGSID>
	public const string achievement_score_1800 = "<ACHIEVEMENT_SCORE_1800_ID>"; // <GPGSID>
	public const string achievement_score_1500 = "<ACHIEVEMENT_SCORE_1500_ID>"; // <GPGSID>
	public const string achievement_score_1200 = "<ACHIEVEMENT_SCORE_1200_ID>"; // <GPGSID>
	public const string achievement_score_800 = "<ACHIEVEMENT_SCORE_800_ID>"; // <GPGSID>
	public const string achievement_score_1000 = "<ACHIEVEMENT_SCORE_1000_ID>"; // <GPGSID>
	public const string achievement_score_2500 = "<ACHIEVEMENT_SCORE_2500_ID>"; // <GPGSID>
	public const string achievement_score_500 = "<ACHIEVEMENT_SCORE_500_ID>"; // <GPGSID>
	public const string achievement_score_200 = "<ACHIEVEMENT_SCORE_200_ID>"; // <GPGSID>
	public const string achievement_score_100 = "<ACHIEVEMENT_SCORE_100_ID>"; // <GPGSID>
}
