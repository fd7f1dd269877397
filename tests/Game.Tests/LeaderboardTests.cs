using Steamworks;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class LeaderboardTests
{
	const ELeaderboardSortMethod fastestFirst = ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending;

	/// <summary>
	/// Level 61 played from its aim screen: the character falls into the exit below the spawn point
	/// in about 0.4 s.
	/// </summary>
	static void finishLevel61()
	{
		ScriptedInput.Click(new Vector2(960, 540));
		Engine.Frame(100);
	}

	static void startLevel61()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		Accounts.current.lastLevel = 61;
		TestGame.scene("Game", 30);
	}

	[Fact]
	public void FinishAboveTheBoardIsPredictedFirstAndUploaded()
	{
		SteamStandIn.Reset();
		SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, 1001, "Rival", 5000, false);
		startLevel61();
		Assert.True(TestGame.drawn("Rival"));

		finishLevel61();

		Assert.Equal(0, Hud.finishedPlacePrediction);
		Assert.True(TestGame.find("Player").rect.y < TestGame.find("Rival").rect.y);
	}

	[Fact]
	public void PredictionWeighsTheUsersOwnPlace()
	{
		SteamStandIn.Reset();
		int[] rivals = { 100, 200, 300, 1000 };
		for (int i = 0; i < rivals.Length; i++)
			SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, (ulong)(1001 + i), "Rival" + i, rivals[i], false);
		SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, SteamStandIn.LOCAL_STEAM_ID, "Player", 2000, false);
		startLevel61();

		// From the fifth place up to the fourth.
		finishLevel61();
		Assert.Equal(4, Hud.finishedPlacePrediction);
		// The same time again takes no place from the user's own; it is an uber time still.
		TestGame.key(KeyCode.R, 30);
		finishLevel61();
		Assert.Equal(5, Hud.finishedPlacePrediction);
	}
}
