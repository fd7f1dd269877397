/*
 * Performs one asynchronous score upload to a Steam leaderboard. The constructor finds or creates
 * the board by name, the find callback uploads with keep-best, and the upload callback stores the
 * board handle and sets finished. Optional data bytes are masked with a static key and the
 * player's Steam id, then packed into Int32 details. LeaderboardsSteamBackend.update polls
 * finished and reads leaderboard to queue follow-up downloads.
 */
using System;
using System.Text;
using Steamworks;
using UnityEngine;

public class SteamUploadRequest
{
	public int leaderboardId;

	public string leaderboardPrefix;

	public int scoreToUpload;

	public bool finished;

	/// <summary>
	/// This stays zero unless the upload succeeds, and update uses it to decide whether to download
	/// again.
	/// </summary>
	public SteamLeaderboard_t leaderboard;

	public byte[] data;

	private CallResult<LeaderboardFindResult_t> leaderboardFindResult;

	private CallResult<LeaderboardScoreUploaded_t> leaderboardScoresResult;

	public SteamUploadRequest(int leaderboardId, string leaderboardPrefix, int score, byte[] data)
	{
		this.leaderboardId = leaderboardId;
		this.leaderboardPrefix = leaderboardPrefix;
		scoreToUpload = score;
		finished = false;
		this.data = data;
		ELeaderboardSortMethod eLeaderboardSortMethod = ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending;
		ELeaderboardDisplayType eLeaderboardDisplayType = ELeaderboardDisplayType.k_ELeaderboardDisplayTypeTimeMilliSeconds;
		if (leaderboardPrefix == "endless")
		{
			eLeaderboardSortMethod = ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending;
			eLeaderboardDisplayType = ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric;
		}
		SteamAPICall_t hAPICall = SteamUserStats.FindOrCreateLeaderboard(leaderboardName(), eLeaderboardSortMethod, eLeaderboardDisplayType);
		leaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(leaderboardFoundOrCreated);
		leaderboardFindResult.Set(hAPICall);
	}

	private static byte[] secret = Encoding.ASCII.GetBytes("LEADERBOARD_SECRET_PLACEHOLDER");

	private string leaderboardName()
	{
		return leaderboardPrefix + leaderboardId;
	}

	private static int[] convertBytesToSteamFormat(byte[] data, byte[] encoding)
	{
		// Pads to a multiple of 4 so the bytes split into whole ints. For example, 10 bytes become
		// 12 with the last two left zero, giving 3 details.
		int paddedLength = (int)Mathf.Ceil(data.Length / 4f) * 4;
		byte[] encodedBytes = new byte[paddedLength];
		for (int i = 0; i < data.Length; i++)
		{
			// Each byte is XORed with the key byte and the id byte at the same position, modulo
			// their lengths; the 8-byte id from BitConverter repeats every 8 bytes.
			encodedBytes[i] = (byte)(data[i] ^ secret[i % secret.Length] ^ encoding[i % encoding.Length]);
		}
		int[] details = new int[paddedLength / 4];
		for (int j = 0; j < details.Length; j++)
		{
			// ToInt32 uses the machine's byte order.
			details[j] = BitConverter.ToInt32(encodedBytes, j * 4);
		}
		return details;
	}

	private void leaderboardFoundOrCreated(LeaderboardFindResult_t callback, bool failure)
	{
		if (callback.m_bLeaderboardFound == 0 || failure)
		{
			Debug.Log("There was an error retrieving the leaderboard for " + leaderboardName());
			finished = true;
		}
		else
		{
			SteamLeaderboard_t hSteamLeaderboard = callback.m_hSteamLeaderboard;
			// Keep-best lets Steam keep the better of the old and new score under the board's sort
			// method, so a slower time does not replace a faster one.
			ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod = ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest;
			int[] entryData = null;
			// Without data, the upload sends no details: a null array and size 0.
			int entryDataSize = 0;
			if (data != null)
			{
				entryData = convertBytesToSteamFormat(data, BitConverter.GetBytes(SteamUser.GetSteamID().m_SteamID));
				entryDataSize = entryData.Length;
			}
			SteamAPICall_t hAPICall = SteamUserStats.UploadLeaderboardScore(hSteamLeaderboard, eLeaderboardUploadScoreMethod, scoreToUpload, entryData, entryDataSize);
			leaderboardScoresResult = CallResult<LeaderboardScoreUploaded_t>.Create(leaderboardScoreUploaded);
			leaderboardScoresResult.Set(hAPICall);
		}
	}

	private void leaderboardScoreUploaded(LeaderboardScoreUploaded_t callback, bool failure)
	{
		if (callback.m_bSuccess != 1 || failure)
		{
			Debug.Log("There was an error uploading the player " + RallerixSteam.playerName + "'s score for " + leaderboardName());
		}
		else
		{
			// Storing the handle here is the only way update learns that the upload succeeded.
			leaderboard = callback.m_hSteamLeaderboard;
		}
		finished = true;
	}
}
