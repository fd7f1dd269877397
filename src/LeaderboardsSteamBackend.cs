/*
 * Handles the Steam side of the leaderboards. Pending uploads and downloads are kept in two lists,
 * and each update call polls their finished flags. A finished upload that received a board handle
 * becomes three downloads (global, around the user and friends), so the tables pick up the new
 * score. A finished download copies its entries into the matching in-memory board.
 * LeaderboardsBackend creates the requests, and their Steam callbacks set finished.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

public class LeaderboardsSteamBackend : LeaderboardsBackend
{
	private static List<SteamUploadRequest> uploadRequests;

	private static List<SteamDownloadRequest> downloadRequests;

	public static void init()
	{
		uploadRequests = new List<SteamUploadRequest>();
		downloadRequests = new List<SteamDownloadRequest>();
	}

	public static void update()
	{
		// The index advances only when nothing is removed, so removing an item never skips the
		// item after it.
		int index = 0;
		while (index < uploadRequests.Count)
		{
			SteamUploadRequest steamUploadRequest = uploadRequests[index];
			if (steamUploadRequest.finished)
			{
				// A zero handle means the find step or the upload failed; the request is dropped
				// and no downloads are queued.
				if (steamUploadRequest.leaderboard.m_SteamLeaderboard != 0)
				{
					// These downloads use the handle the upload already has, so they skip the
					// find-or-create step.
					downloadRequests.Add(new SteamDownloadRequest(steamUploadRequest.leaderboardId, steamUploadRequest.leaderboardPrefix, LEADERBOARDS_TYPE_GLOBAL, steamUploadRequest.leaderboard));
					downloadRequests.Add(new SteamDownloadRequest(steamUploadRequest.leaderboardId, steamUploadRequest.leaderboardPrefix, LEADERBOARDS_TYPE_GLOBAL_AROUND, steamUploadRequest.leaderboard));
					downloadRequests.Add(new SteamDownloadRequest(steamUploadRequest.leaderboardId, steamUploadRequest.leaderboardPrefix, LEADERBOARDS_TYPE_FRIENDS, steamUploadRequest.leaderboard));
				}
				uploadRequests.RemoveAt(index);
			}
			else
			{
				index++;
			}
		}
		index = 0;
		while (index < downloadRequests.Count)
		{
			SteamDownloadRequest steamDownloadRequest = downloadRequests[index];
			if (steamDownloadRequest.finished)
			{
				bool allNamesKnown = true;
				LeaderboardCollection leaderboardCollection = leaderboardFromPrefix(steamDownloadRequest.leaderboardId, steamDownloadRequest.leaderboardPrefix);
				Leaderboard leaderboard = leaderboardCollection.leaderboards[steamDownloadRequest.type];
				for (int i = 0; i < steamDownloadRequest.scoreCount; i++)
				{
					SteamScore steamScore = steamDownloadRequest.downloadedScores[i];
					leaderboard.scores[i].name = SteamFriends.GetFriendPersonaName(steamScore.id);
					leaderboard.scores[i].id = steamScore.id.m_SteamID;
					leaderboard.scores[i].time = steamScore.time;
					leaderboard.scores[i].place = steamScore.place;
					// RequestUserInformation returns true while Steam is still fetching a user's
					// name, so the name read above may not be the real one yet. Such a request
					// stays in the list, and later updates copy it again until all names are
					// known.
					bool nameKnown = !SteamFriends.RequestUserInformation(steamScore.id, true);
					if (!nameKnown)
					{
						allNamesKnown = false;
					}
				}
				// Slots past count keep old data, and count tells readers how many slots are
				// valid. A failed download has scoreCount 0, which empties the board.
				leaderboard.count = steamDownloadRequest.scoreCount;
				if (allNamesKnown)
				{
					downloadRequests.RemoveAt(index);
				}
				else
				{
					index++;
				}
			}
			else
			{
				index++;
			}
		}
	}

	/// <summary>
	/// Compares the stored 64-bit Steam id with the signed-in user's id.
	/// </summary>
	public static bool isScoreCurrentUser(Score score)
	{
		return score.id == SteamUser.GetSteamID().m_SteamID;
	}

	public static void downloadScore(int leaderboardId, string leaderboardPrefix)
	{
		downloadRequests.Add(new SteamDownloadRequest(leaderboardId, leaderboardPrefix, LEADERBOARDS_TYPE_GLOBAL));
		downloadRequests.Add(new SteamDownloadRequest(leaderboardId, leaderboardPrefix, LEADERBOARDS_TYPE_GLOBAL_AROUND));
		downloadRequests.Add(new SteamDownloadRequest(leaderboardId, leaderboardPrefix, LEADERBOARDS_TYPE_FRIENDS));
	}

	public static void uploadScore(int leaderboardId, string leaderboardPrefix, int scoreMilliseconds, byte[] data)
	{
		uploadRequests.Add(new SteamUploadRequest(leaderboardId, leaderboardPrefix, scoreMilliseconds, data));
	}
}
