/*
 * Static front end for all leaderboard tables. It keeps in-memory collections per level, per zone
 * in four variants, for the whole game in four variants and for endless mode. Refreshes and
 * submissions go either to the Steam backend or, when isLocal is set, into a local table sorted by
 * time. Callers name a board by an integer id plus a string prefix: the level, zone and game
 * helpers build the prefix, and leaderboardFromPrefix maps it back to a stored collection. init
 * must run before any lookup because it creates the Score object in each slot. update must be
 * called repeatedly so that finished Steam requests reach these tables.
 */
using Steamworks;
using UnityEngine;

public class LeaderboardsBackend
{
	public const int LEADERBOARDS_TYPE_GLOBAL = 0;

	public const int LEADERBOARDS_TYPE_GLOBAL_AROUND = 1;

	public const int LEADERBOARDS_TYPE_FRIENDS = 2;

	public const string LEADERBOARD_PREFIX_LEVEL = "level";

	public const string LEADERBOARD_PREFIX_ZONE = "zone";

	public const string LEADERBOARD_PREFIX_ZONE_BEER = "zone-beers";

	public const string LEADERBOARD_PREFIX_ZONE_HARDCORE = "zone-hardcore";

	public const string LEADERBOARD_PREFIX_ZONE_BEER_HARDCORE = "zone-beers-hardcore";

	public const string LEADERBOARD_PREFIX_GAME = "game";

	public const string LEADERBOARD_PREFIX_GAME_BEER = "game-beers";

	public const string LEADERBOARD_PREFIX_GAME_HARDCORE = "game-hardcore";

	public const string LEADERBOARD_PREFIX_GAME_BEER_HARDCORE = "game-beers-hardcore";

	public const string LEADERBOARD_PREFIX_ENDLESS = "endless";

	/// <summary>
	/// When true, Steam is bypassed and scores are kept only in memory.
	/// </summary>
	public static bool isLocal = false;

	public static LeaderboardCollection[] levels = new LeaderboardCollection[200];

	public static LeaderboardCollection[] zones = new LeaderboardCollection[20];

	public static LeaderboardCollection[] zonesBeer = new LeaderboardCollection[20];

	public static LeaderboardCollection[] zonesHardcore = new LeaderboardCollection[20];

	public static LeaderboardCollection[] zonesBeerHardcore = new LeaderboardCollection[20];

	public static LeaderboardCollection game = new LeaderboardCollection();

	public static LeaderboardCollection gameBeer = new LeaderboardCollection();

	public static LeaderboardCollection gameHardcore = new LeaderboardCollection();

	public static LeaderboardCollection gameBeerHardcore = new LeaderboardCollection();

	public static LeaderboardCollection endless = new LeaderboardCollection();

	private static string saveDataPath = Application.persistentDataPath + "/RallerixLeaderboard-v5.bin";

	/// <summary>
	/// Keeps at most one entry per name, sorted by ascending time. An existing entry's time is only
	/// ever lowered. A new name fills the next free slot; once all 15 slots are taken, it replaces
	/// the last slot only if it beats that time. Example: with a full board whose slowest time is
	/// 90000 ms, a new 85000 ms overwrites slot 14, and sortNewScore moves it up past every slower
	/// time.
	/// </summary>
	private static void submitScoreLocal(Leaderboard leaderboard, string name, int scoreMilliseconds)
	{
		for (int i = 0; i < leaderboard.count; i++)
		{
			if (leaderboard.scores[i].name == name)
			{
				if (scoreMilliseconds < leaderboard.scores[i].time)
				{
					leaderboard.scores[i].time = scoreMilliseconds;
					sortNewScore(leaderboard, i);
				}
				return;
			}
		}
		int count = leaderboard.count;
		if (count < Leaderboard.MAX_SCORES)
		{
			leaderboard.scores[count].name = name;
			leaderboard.scores[count].time = scoreMilliseconds;
			leaderboard.count++;
			sortNewScore(leaderboard, count);
		}
		else if (scoreMilliseconds < leaderboard.scores[14].time)
		{
			leaderboard.scores[14].name = name;
			leaderboard.scores[14].time = scoreMilliseconds;
			sortNewScore(leaderboard, 14);
		}
	}

	/// <summary>
	/// Performs one insertion-sort pass. The score at index is swapped toward the front while the
	/// entry before it is slower, which assumes everything before index is already ordered. An
	/// equal time stops the move, so an earlier entry keeps its place on a tie.
	/// </summary>
	private static void sortNewScore(Leaderboard leaderboard, int index)
	{
		for (int i = index; i > 0 && leaderboard.scores[i - 1].time > leaderboard.scores[i].time; i--)
		{
			Score score = leaderboard.scores[i];
			leaderboard.scores[i] = leaderboard.scores[i - 1];
			leaderboard.scores[i - 1] = score;
		}
	}

	/// <summary>
	/// Replaces the three boards with fresh ones and fills every slot, so later code can write name
	/// and time fields without null checks.
	/// </summary>
	private static void initCollection(LeaderboardCollection collection)
	{
		for (int i = 0; i < 3; i++)
		{
			collection.leaderboards[i] = new Leaderboard();
			for (int j = 0; j < collection.leaderboards[i].scores.Length; j++)
			{
				collection.leaderboards[i].scores[j] = new Score();
			}
		}
	}

	/// <summary>
	/// The Steam request lists are created only when local mode is off and Steam is initialized;
	/// refresh, submitScore and update check the same condition. Every call discards all stored
	/// scores and rebuilds 200 level collections, 20 of each zone variant, and the single game and
	/// endless collections.
	/// </summary>
	public static void init()
	{
		if (!isLocal && SteamManager.Initialized)
		{
			LeaderboardsSteamBackend.init();
		}
		for (int i = 0; i < 200; i++)
		{
			levels[i] = new LeaderboardCollection();
			initCollection(levels[i]);
		}
		for (int j = 0; j < 20; j++)
		{
			zones[j] = new LeaderboardCollection();
			initCollection(zones[j]);
			zonesBeer[j] = new LeaderboardCollection();
			initCollection(zonesBeer[j]);
			zonesHardcore[j] = new LeaderboardCollection();
			initCollection(zonesHardcore[j]);
			zonesBeerHardcore[j] = new LeaderboardCollection();
			initCollection(zonesBeerHardcore[j]);
		}
		game = new LeaderboardCollection();
		initCollection(game);
		gameBeer = new LeaderboardCollection();
		initCollection(gameBeer);
		gameHardcore = new LeaderboardCollection();
		initCollection(gameHardcore);
		gameBeerHardcore = new LeaderboardCollection();
		initCollection(gameBeerHardcore);
		endless = new LeaderboardCollection();
		initCollection(endless);
	}

	/// <summary>
	/// Without Steam, no score is reported as the current user's, including local scores.
	/// </summary>
	public static bool isScoreCurrentUser(Score score)
	{
		if (SteamManager.Initialized)
		{
			return LeaderboardsSteamBackend.isScoreCurrentUser(score);
		}
		return false;
	}

	public static LeaderboardCollection leaderboardForLevel(int level)
	{
		return getLeaderboard(level, "level");
	}

	public static LeaderboardCollection leaderboardForZone(int zone, bool beers, bool hardcore)
	{
		return getLeaderboard(zone, zoneLeaderboardPrefix(beers, hardcore));
	}

	/// <summary>
	/// There is one game board per variant, so id 0 only becomes part of the Steam board name, for
	/// example game0.
	/// </summary>
	public static LeaderboardCollection leaderboardForGame(bool beers, bool hardcore)
	{
		return getLeaderboard(0, gameLeaderboardPrefix(beers, hardcore));
	}

	public static LeaderboardCollection getLeaderboard(int leaderboardId, string leaderboardPrefix)
	{
		return leaderboardFromPrefix(leaderboardId, leaderboardPrefix);
	}

	public static void refreshLevel(int level, MonoBehaviour behaviour)
	{
		refresh(level, "level", behaviour);
	}

	public static void refreshZone(int zone, bool beers, bool hardcore, MonoBehaviour behaviour)
	{
		refresh(zone, zoneLeaderboardPrefix(beers, hardcore), behaviour);
	}

	public static void refreshGame(bool beers, bool hardcore, MonoBehaviour behaviour)
	{
		refresh(0, gameLeaderboardPrefix(beers, hardcore), behaviour);
	}

	/// <summary>
	/// Queues Steam downloads for all three board types, and the results arrive later through
	/// update. In local mode or without Steam nothing happens.
	/// </summary>
	public static void refresh(int leaderboardId, string leaderboardPrefix, MonoBehaviour behaviour)
	{
		if (!isLocal && SteamManager.Initialized)
		{
			LeaderboardsSteamBackend.downloadScore(leaderboardId, leaderboardPrefix);
		}
	}

	public static void submitLevelScore(int level, string name, int scoreMilliseconds, MonoBehaviour behaviour, byte[] data)
	{
		submitScore(level, "level", name, scoreMilliseconds, behaviour, data);
	}

	public static void submitZoneScore(int zone, bool beers, bool hardcore, string name, int scoreMilliseconds, MonoBehaviour behaviour)
	{
		submitScore(zone, zoneLeaderboardPrefix(beers, hardcore), name, scoreMilliseconds, behaviour);
	}

	public static void submitGameScore(bool beers, bool hardcore, string name, int scoreMilliseconds, MonoBehaviour behaviour)
	{
		submitScore(0, gameLeaderboardPrefix(beers, hardcore), name, scoreMilliseconds, behaviour);
	}

	/// <summary>
	/// With Steam, the score is sent as an upload, and update later queues fresh downloads; the
	/// data bytes are only used on this path. In local mode, the score goes into the global board
	/// only. If local mode is off and Steam is not initialized, the score is dropped.
	/// </summary>
	public static void submitScore(int leaderboardId, string leaderboardPrefix, string name, int scoreMilliseconds, MonoBehaviour behaviour, byte[] data = null)
	{
		if (!isLocal && SteamManager.Initialized)
		{
			LeaderboardsSteamBackend.uploadScore(leaderboardId, leaderboardPrefix, scoreMilliseconds, data);
		}
		else if (isLocal)
		{
			submitScoreLocal(leaderboardFromPrefix(leaderboardId, leaderboardPrefix).leaderboards[LEADERBOARDS_TYPE_GLOBAL], name, scoreMilliseconds);
		}
	}

	/// <summary>
	/// Suffixes are appended beers first, so beers plus hardcore gives zone-beers-hardcore, which
	/// matches the constant and the branch in leaderboardFromPrefix.
	/// </summary>
	private static string zoneLeaderboardPrefix(bool beers, bool hardcore)
	{
		string prefix = "zone";
		if (beers)
		{
			prefix += "-beers";
		}
		if (hardcore)
		{
			prefix += "-hardcore";
		}
		return prefix;
	}

	private static string gameLeaderboardPrefix(bool beers, bool hardcore)
	{
		string prefix = "game";
		if (beers)
		{
			prefix += "-beers";
		}
		if (hardcore)
		{
			prefix += "-hardcore";
		}
		return prefix;
	}

	/// <summary>
	/// Game and endless prefixes ignore the id. The id must fit the array, 0 to 199 for levels and
	/// 0 to 19 for zones, or the indexer throws. An unknown prefix falls back to the level table
	/// and uses the id as a level index.
	/// </summary>
	public static LeaderboardCollection leaderboardFromPrefix(int leaderboardId, string leaderboardPrefix)
	{
		if (leaderboardPrefix == "level")
		{
			return levels[leaderboardId];
		}
		if (leaderboardPrefix == "zone")
		{
			return zones[leaderboardId];
		}
		if (leaderboardPrefix == "zone-beers")
		{
			return zonesBeer[leaderboardId];
		}
		if (leaderboardPrefix == "zone-hardcore")
		{
			return zonesHardcore[leaderboardId];
		}
		if (leaderboardPrefix == "zone-beers-hardcore")
		{
			return zonesBeerHardcore[leaderboardId];
		}
		if (leaderboardPrefix == "game")
		{
			return game;
		}
		if (leaderboardPrefix == "game-beers")
		{
			return gameBeer;
		}
		if (leaderboardPrefix == "game-hardcore")
		{
			return gameHardcore;
		}
		if (leaderboardPrefix == "game-beers-hardcore")
		{
			return gameBeerHardcore;
		}
		if (leaderboardPrefix == "endless")
		{
			return endless;
		}
		return levels[leaderboardId];
	}

	public static void flushData()
	{
	}

	/// <summary>
	/// Finished Steam requests reach the tables only through this call.
	/// </summary>
	public static void update()
	{
		if (!isLocal && SteamManager.Initialized)
		{
			LeaderboardsSteamBackend.update();
		}
	}
}
