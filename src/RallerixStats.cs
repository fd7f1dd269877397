/// <summary>
/// Counts deaths and finishes on the current level's record; the level panels show the counts and
/// GameManager grants Endless66 from the endless record's deaths.
/// </summary>
public static class RallerixStats {

	public static void increaseDeaths() {
		Accounts.current.levels[Game.currentLevel].timesDied++;
	}

	public static void increaseFinish() {
		Accounts.current.levels[Game.currentLevel].timesFinished++;
	}
}
