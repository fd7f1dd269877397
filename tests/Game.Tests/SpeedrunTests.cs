using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SpeedrunTests
{
	[Fact]
	public void FloorRunFromTheSelectorIsSavedAndSubmitted()
	{
		SteamStandIn.Reset();
		string save = TestGame.start();
		// Only level 61 has its level here, so the first floor is cut down to it.
		LevelSelector.levelMapping[0] = new int[] { 61 };
		TestGame.scene("MainMenu");
		TestGame.click("Speedrun", 10);
		TestGame.click("Play", 120);
		Assert.True(TestGame.drawn("Floor - 1 (Locked)"));
		Accounts.current.levels[61].finished = true;
		TestGame.click("Play", 120);
		ScriptedInput.Click(new Vector2(960, 540));
		Engine.Frame(100);
		int record = Accounts.current.zones[0].score;
		Assert.InRange(record, 100, 2000);
		TestGame.click("Main Menu", 120);

		TestGame.start(save);
		TestGame.scene("MainMenu");
		TestGame.click("Speedrun", 10);

		Assert.Equal(record, Accounts.current.zones[0].score);
		Score best = LeaderboardsBackend.leaderboardForZone(0, false, false).leaderboards[0].scores[0];
		Assert.True(LeaderboardsBackend.isScoreCurrentUser(best));
		Assert.Equal(record, best.time);
	}

	[Fact]
	public void FullRunChainsEveryFloorAndKeepsItsBestTime()
	{
		SteamStandIn.Reset();
		TestGame.start();
		Speedrun.settings.fullGame = true;
		Speedrun.settings.beersRequired = true;
		Speedrun.settings.hardcore = true;
		TestGame.scene("Speedrun", 5);
		GameManager manager = UnityEngine.Object.FindObjectsOfType<GameManager>()[0];
		List<int> everyLevel = new List<int>();
		foreach (int[] floor in LevelSelector.levelMapping)
			everyLevel.AddRange(floor);

		foreach (float secondsPerLevel in new float[] { 1, 2 })
		{
			Speedrun.resetProgress();
			List<int> played = new List<int>();
			for (int level = Speedrun.getFirstLevel(); level != -1; level = Speedrun.processLevelComplete(manager))
			{
				played.Add(level);
				Game.currentLevel = level;
				Speedrun.progress.overallTime += secondsPerLevel;
			}
			Assert.Equal(everyLevel, played);
		}
		Engine.Frame(5);

		Assert.Equal(91000, Accounts.current.gameBeerHardcore.score);
		Assert.Equal(182000, Accounts.current.gameBeerHardcore.lastScore);
		Assert.Equal(2, Accounts.current.gameBeerHardcore.timesFinished);
		Assert.Equal(-1, Accounts.current.game.score);
		Assert.Equal(91000, LeaderboardsBackend.leaderboardForGame(true, true).leaderboards[0].scores[0].time);
	}
}
