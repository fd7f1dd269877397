/*
 * Drives the game through its level selector with simulated keys and clicks. It then checks which
 * scene is active and which level was launched and stored on the current account. Each test starts
 * with openSelector, whose optional callback edits the account after MainMenu loads and before
 * Single Player is clicked, so tests can set up progress before the selector shows.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SelectorTests
{
	/// <summary>
	/// A new start with the intro already seen, in the level selector opened from the main menu.
	/// </summary>
	void openSelector(Action<Accounts> profile = null)
	{
		TestGame.start();
		ScriptedInput.MoveMouse(LevelPlayTests.middle); // rests there, on a level's run button once it opens
		TestGame.scene("MainMenu");
		Accounts.current.introData = 3;
		// Runs before the click, so level progress and lastLevel set here are already on the
		// account when the selector opens.
		profile?.Invoke(Accounts.current);
		TestGame.click("Single Player", 120);
	}

	/// <summary>
	/// A launch counts only when three things hold: the Game scene is active, Game.currentLevel
	/// matches, and the account's lastLevel was updated to the same level.
	/// </summary>
	static void assertLevelLaunched(int level)
	{
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(level, Game.currentLevel);
		Assert.Equal(level, Accounts.current.lastLevel);
	}

	static string valueBeside(string label)
	{
		GUIRecord.Item name = TestGame.find(label);
		// Takes the last recorded GUI item on the label's row (equal rect.y) to its right, for
		// example the count drawn beside Finishes.
		return GUIRecord.items.FindLast(item => item.rect.y == name.rect.y && item.rect.x > name.rect.x).text;
	}

	[Fact]
	public void LevelChosenInTheSelectorIsPlayedAndCreditedToIt()
	{
		openSelector();

		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);
		assertLevelLaunched(66);
		LevelPlayTests.clickRun();
		Engine.Frame(60); // falls into the exit
		TestGame.click("Map", 120);

		Assert.Equal("LevelSelector", SceneManager.GetActiveScene().name);
		Assert.True(Accounts.current.levels[66].finished);
		Assert.False(Accounts.current.levels[61].finished);
		Assert.Equal("1", valueBeside("Finishes"));
		Assert.Equal("1", valueBeside("Tries"));
	}

	[Fact]
	public void ElevatorGoesDownOnlyBelowABeatenBoss()
	{
		openSelector();

		TestGame.key(KeyCode.UpArrow, 30);
		TestGame.key(KeyCode.DownArrow, 120);
		Assert.True(TestGame.drawn("Elevator (Floor -1)"));
		// Floor 0's boss is marked won between the two DownArrow presses, so the second press
		// reaching floor -2 depends on this line.
		Accounts.current.levels[LevelSelector.levelMapping[0][LevelSelector.SLOT_BOSS]].skullWonTier = 1;
		TestGame.key(KeyCode.DownArrow, 120);
		Assert.True(TestGame.drawn("Elevator (Floor -2)"));
		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);

		assertLevelLaunched(LevelSelector.levelMapping[1][0]);
	}

	[Fact]
	public void BossAndBeerPortalsOpenAtEightSkullsAndEightBeers()
	{
		openSelector(account => {
			for (int slot = 0; slot < 8; slot++)
			{
				// Slot 7 gets -1, leaving seven skulls (drawn as 7/8) and eight taunts. The boss
				// portal stays shut, so the first Return leaves the selector open, while the taunt
				// portal to its right opens.
				account.levels[LevelSelector.levelMapping[0][slot]].skullWonTier = slot < 7 ? 1 : -1;
				account.levels[LevelSelector.levelMapping[0][slot]].tauntFound = true;
			}
		});

		TestGame.key(KeyCode.LeftArrow, 10);
		TestGame.key(KeyCode.LeftArrow, 10);
		TestGame.key(KeyCode.LeftArrow, 30);
		Assert.True(TestGame.drawn("7/8"));
		TestGame.key(KeyCode.Return, 120);
		Assert.Equal("LevelSelector", SceneManager.GetActiveScene().name);
		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);

		assertLevelLaunched(LevelSelector.levelMapping[0][LevelSelector.SLOT_TAUNT]);
	}

	[Fact]
	public void HostileRoomOnTheLastFloorIsReachedByTurning()
	{
		openSelector(account => {
			// Starts on floor 8's first room, already won, so a single RightArrow reaches its
			// second room.
			account.lastLevel = LevelSelector.levelMapping[8][0];
			account.levels[LevelSelector.levelMapping[8][0]].skullWonTier = 1;
		});

		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);

		assertLevelLaunched(LevelSelector.levelMapping[8][1]);
	}

	[Fact]
	public void MainMenuButtonLeavesTheSelector()
	{
		openSelector();

		TestGame.click("Main Menu", 120);

		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
