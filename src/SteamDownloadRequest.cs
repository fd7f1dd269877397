/*
 * Performs one asynchronous fetch of up to 15 entries from a Steam leaderboard. The first
 * constructor looks the board up by name, creating it if it is missing, and then downloads; the
 * second constructor starts the download straight from a known handle. The Steam CallResult
 * handlers fill downloadedScores and scoreCount and then set finished, which
 * LeaderboardsSteamBackend.update polls. type selects the global, around-user or friends request.
 */
using Steamworks;
using UnityEngine;

public class SteamDownloadRequest
{
	private const int DETAILS_MAX = 1000;

	public int leaderboardId;

	public string leaderboardPrefix;

	public SteamScore[] downloadedScores;

	public int scoreCount;

	public bool finished;

	public int type;

	/// <summary>
	/// This single buffer is shared by all requests and receives each entry's details.
	/// </summary>
	private static int[] detailsContainer = new int[DETAILS_MAX];

	private CallResult<LeaderboardFindResult_t> leaderboardFindResult;

	private CallResult<LeaderboardScoresDownloaded_t> leaderboardScoresResult;

	public SteamDownloadRequest(int leaderboardId, string leaderboardPrefix, int type)
	{
		init(leaderboardId, leaderboardPrefix, type);
		ELeaderboardSortMethod eLeaderboardSortMethod = ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending;
		ELeaderboardDisplayType eLeaderboardDisplayType = ELeaderboardDisplayType.k_ELeaderboardDisplayTypeTimeMilliSeconds;
		// Endless boards sort descending as plain numbers, while all other boards rank the lowest
		// milliseconds first. These settings only matter when Steam has to create the board.
		if (leaderboardPrefix == "endless")
		{
			eLeaderboardSortMethod = ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending;
			eLeaderboardDisplayType = ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric;
		}
		SteamAPICall_t hAPICall = SteamUserStats.FindOrCreateLeaderboard(leaderboardName(), eLeaderboardSortMethod, eLeaderboardDisplayType);
		leaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(leaderboardFoundOrCreated);
		leaderboardFindResult.Set(hAPICall);
	}

	public SteamDownloadRequest(int leaderboardId, string leaderboardPrefix, int type, SteamLeaderboard_t leaderboard)
	{
		init(leaderboardId, leaderboardPrefix, type);
		downloadLeaderboardEntries(leaderboard);
	}

	private void init(int leaderboardId, string leaderboardPrefix, int type)
	{
		this.leaderboardId = leaderboardId;
		this.leaderboardPrefix = leaderboardPrefix;
		this.type = type;
		downloadedScores = new SteamScore[Leaderboard.MAX_SCORES];
		scoreCount = 0;
		finished = false;
	}

	private string leaderboardName()
	{
		// For example, prefix zone-beers with id 3 gives the board name zone-beers3.
		return leaderboardPrefix + leaderboardId;
	}

	private void leaderboardFoundOrCreated(LeaderboardFindResult_t callback, bool failure)
	{
		// On failure, finished is set while scoreCount stays 0, so update clears the matching
		// board.
		if (callback.m_bLeaderboardFound == 0 || failure)
		{
			Debug.Log("There was an error retrieving the leaderboard for " + leaderboardName());
			finished = true;
			return;
		}
		downloadLeaderboardEntries(callback.m_hSteamLeaderboard);
	}

	private void downloadLeaderboardEntries(SteamLeaderboard_t leaderboard)
	{
		ELeaderboardDataRequest eLeaderboardDataRequest = ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal;
		// The global request asks for ranks 1 to 15. The around-user request asks for -3 to 0,
		// meaning up to three entries above the player plus the player. The friends request takes
		// Steam's friend list, which is trimmed to 15 below.
		int rangeStart = 1;
		int rangeEnd = Leaderboard.MAX_SCORES;
		if (type == LeaderboardsBackend.LEADERBOARDS_TYPE_GLOBAL_AROUND)
		{
			rangeStart = -3;
			rangeEnd = 0;
			eLeaderboardDataRequest = ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser;
		}
		else if (type == LeaderboardsBackend.LEADERBOARDS_TYPE_FRIENDS)
		{
			eLeaderboardDataRequest = ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends;
		}
		SteamAPICall_t hAPICall = SteamUserStats.DownloadLeaderboardEntries(leaderboard, eLeaderboardDataRequest, rangeStart, rangeEnd);
		leaderboardScoresResult = CallResult<LeaderboardScoresDownloaded_t>.Create(leaderboardScoresDownloaded);
		leaderboardScoresResult.Set(hAPICall);
	}

	private void leaderboardScoresDownloaded(LeaderboardScoresDownloaded_t callback, bool failure)
	{
		if (failure)
		{
			Debug.Log("There was an error downloading the scores for " + leaderboardName());
		}
		else
		{
			// Steam may return more entries than the request asked for, but at most MAX_SCORES are
			// kept. Even after a failure, finished is set with scoreCount 0.
			scoreCount = Mathf.Min(callback.m_cEntryCount, Leaderboard.MAX_SCORES);
			SteamLeaderboardEntries_t hSteamLeaderboardEntries = callback.m_hSteamLeaderboardEntries;
			for (int i = 0; i < scoreCount; i++)
			{
				SteamUserStats.GetDownloadedLeaderboardEntry(hSteamLeaderboardEntries, i, out var pLeaderboardEntry, detailsContainer, DETAILS_MAX);
				downloadedScores[i] = default(SteamScore);
				downloadedScores[i].id = pLeaderboardEntry.m_steamIDUser;
				// For endless boards this holds the raw numeric score rather than milliseconds.
				downloadedScores[i].time = pLeaderboardEntry.m_nScore;
				downloadedScores[i].place = pLeaderboardEntry.m_nGlobalRank;
			}
		}
		finished = true;
	}
}
