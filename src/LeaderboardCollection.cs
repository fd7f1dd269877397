/*
 * Holds serializable leaderboard data. Each collection has three boards, and each board has a
 * fixed array of up to 15 score slots plus a count of the filled ones.
 */
using System;

[Serializable]
public class Score
{
	public ulong id;

	public string name = string.Empty;

	/// <summary>
	/// -1 marks a slot with no time or place yet.
	/// </summary>
	public int time = -1;

	public int place = -1;
}
[Serializable]
public class Leaderboard
{
	public const int MAX_SCORES = 15;

	public int count;

	/// <summary>
	/// The array starts with null entries; LeaderboardsBackend.initCollection gives every slot a
	/// Score.
	/// </summary>
	public Score[] scores = new Score[MAX_SCORES];

	public int bestPlacementSoFar = -1;

	public int bestPlacementSoFarLast = -1;
}
[Serializable]
public class LeaderboardCollection
{
	/// <summary>
	/// Indexed by LeaderboardsBackend's type constants: 0 global, 1 around the user, 2 friends.
	/// </summary>
	public Leaderboard[] leaderboards = new Leaderboard[3]
	{
		new Leaderboard(),
		new Leaderboard(),
		new Leaderboard()
	};
}
