/// <summary>
/// Ids of the leaderboards that are not numbered by level or zone. The Steam board name is the
/// prefix followed by the id, so the endless board is "endless0", as the single game board is
/// "game0".
/// </summary>
public static class LeaderboardType {
	public const int BEST_SPECIAL = 0;
}
