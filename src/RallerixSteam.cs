using Steamworks;

/// <summary>
/// The game's glue to the Steam client: the player's name and id, achievements and stats. Every
/// call does nothing until init has found Steam running.
/// </summary>
public static class RallerixSteam {

	public static bool initialized;
	public static string playerName;
	public static CSteamID userId;

	public static void init() {
		initialized = SteamManager.Initialized;
		if(initialized) {
			playerName = SteamFriends.GetPersonaName();
			userId = SteamUser.GetSteamID();
		}
	}

	/// <summary>
	/// Callers call this every frame while the condition holds, so Steam is only written to when
	/// the achievement is not achieved yet.
	/// </summary>
	public static void saveAchievement(string id) {
		if(!initialized) {
			return;
		}
		bool achieved;
		if(SteamUserStats.GetAchievement(id, out achieved) && !achieved) {
			SteamUserStats.SetAchievement(id);
			SteamUserStats.StoreStats();
		}
	}

	public static void increaseStat(string id, int amount) {
		if(!initialized) {
			return;
		}
		int value;
		if(SteamUserStats.GetStat(id, out value)) {
			SteamUserStats.SetStat(id, value + amount);
			SteamUserStats.StoreStats();
		}
	}

	/// <summary>
	/// Grants the achievements whose conditions the saved profile already meets, for progress made
	/// while Steam was not running.
	/// </summary>
	public static void checkForPreviouslyGainedAchievements() {
		if(!initialized) {
			return;
		}
		Accounts account = Accounts.current;
		if(account.playTime > 237600) saveAchievement("Playtime66h");
		if(account.killedBy == Accounts.KILLED_BY_ALL) saveAchievement("DieDifferently");
		if(account.powerupsPickedUp == Accounts.POWERUP_PICKED_ALL) saveAchievement("AllPowers");
		if(account.fireballsShotCount >= 666) saveAchievement("Fire666times");
		if(account.jumpCount >= 666) saveAchievement("Jump666times");
		if(account.skullsUber > 0) saveAchievement("FirstUber");
		if(account.levels[LevelMetadata.ENDLESS_MODE_LEVEL].timesDied >= 66) saveAchievement("Endless66");
		int peaks = 0;
		bool ritualPerformed = false;
		foreach(LevelData level in account.levels) {
			if(level.peakFound) peaks++;
			if((level.tauntExtended & 1) == 1) ritualPerformed = true;
		}
		if(peaks >= 10) saveAchievement("TenPeaks");
		if(ritualPerformed) saveAchievement("HelikuFinished");
		if(LevelSelector.allHellikuRitualsPerformed()) saveAchievement("AllHeliku");
		if(LevelSelector.allBeersCollected()) saveAchievement("AllBeers");
		if(LevelSelector.allUbersWonAndBeersCollected()) saveAchievement("HundredPercent");
		bool speedrunFinished = account.game.finished || account.gameBeer.finished || account.gameHardcore.finished || account.gameBeerHardcore.finished;
		for(int zone = 0; zone < account.zones.Length; zone++) {
			speedrunFinished |= account.zones[zone].finished || account.zonesBeer[zone].finished || account.zonesHardcore[zone].finished || account.zonesBeerHardcore[zone].finished;
		}
		if(speedrunFinished) saveAchievement("Speedrun");
		if(account.gameHardcore.finished || account.gameBeerHardcore.finished) saveAchievement("HardcoreSpeedrunner");
	}
}
