using Steamworks;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SpeedrunTests
{
	/// <summary>
	/// A new start on a profile whose first floors are finished (saved by the game's own Accounts),
	/// in the speedrun menu with the run named by the line chosen with the list's arrows (their art is
	/// not here, so they draw nothing).
	/// </summary>
	static string openSpeedrunMenu(int floorsFinished, string run)
	{
		SteamStandIn.Reset();
		string save = TestGame.start();
		TestGame.scene("MainMenu");
		for (int floor = 0; floor < floorsFinished; floor++)
			foreach (int level in LevelSelector.levelMapping[floor])
				Accounts.current.levels[level].finished = true;
		Accounts.flushGameData();

		TestGame.start(save);
		ScriptedInput.MoveMouse(LevelPlayTests.middle);
		TestGame.scene("MainMenu");
		TestGame.click("Speedrun", 10);
		for (int i = 0; i < LevelSelector.levelMapping.Length; i++)
			TestGame.press(SpeedrunSelectorPsd.zones_area_rect, ListPsd.prevNormal_rect);
		while (!TestGame.drawn(run))
			TestGame.press(SpeedrunSelectorPsd.zones_area_rect, ListPsd.nextNormal_rect);
		return save;
	}

	/// <summary>
	/// Plays the run: each level of the floors, checked to be the one the run is on, is run from its
	/// aim screen into its exit; it ends on the speedrun-done screen.
	/// </summary>
	static void play(params int[][] floors)
	{
		TestGame.click("Play", 120);
		foreach (int[] floor in floors)
			foreach (int level in floor)
			{
				Assert.Equal(level, Game.currentLevel);
				LevelPlayTests.clickRun();
				Engine.Frame(60);
			}
		Assert.True(TestGame.drawn("Retry") && TestGame.drawn("Main Menu"));
	}

	static string shown(int milliseconds)
	{
		return string.Format("{0}.{1:000}", milliseconds / 1000, milliseconds % 1000);
	}

	[Fact]
	public void FloorRunChainsTheFloorsLevelsAndIsSavedAndSubmitted()
	{
		string save = openSpeedrunMenu(1, "Floor - 1 ");
		play(LevelSelector.levelMapping[0]);
		int record = Accounts.current.zones[0].score;
		Assert.True(TestGame.drawn(shown(record))); // the run's total time
		TestGame.click("Main Menu", 120);

		TestGame.start(save);
		TestGame.scene("MainMenu");
		TestGame.click("Speedrun", 10);
		Assert.True(TestGame.drawn(shown(record)));
		Assert.Equal(record, Accounts.current.zones[0].score);
		Score best = LeaderboardsBackend.leaderboardForZone(0, false, false).leaderboards[0].scores[0];
		Assert.True(LeaderboardsBackend.isScoreCurrentUser(best));
		Assert.Equal(record, best.time);
	}

	[Fact]
	public void AllLevelsRunChainsEveryFloor()
	{
		openSpeedrunMenu(LevelSelector.levelMapping.Length, "All Levels ");
		play(LevelSelector.levelMapping);

		int record = Accounts.current.game.score;
		Assert.True(TestGame.drawn(shown(record)));
		Assert.Equal(record, LeaderboardsBackend.leaderboardForGame(false, false).leaderboards[0].scores[0].time);
	}
}
