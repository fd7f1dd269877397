using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SelectorTests
{
	int launched = -1;

	/// <summary>
	/// A new start with the intro already seen, in the level selector opened from the main menu. The
	/// Game scene only notes the level it was asked for, as the game's own load would reset it.
	/// </summary>
	void openSelector(Action<Accounts> profile = null)
	{
		TestGame.start();
		SceneManager.RegisterScene("Game", () => launched = Accounts.current.lastLevel);
		TestGame.scene("MainMenu");
		Accounts.current.introData = 3;
		profile?.Invoke(Accounts.current);
		TestGame.click("Single Player", 120);
	}

	static string valueBeside(string label)
	{
		GUIRecord.Item name = TestGame.find(label);
		return GUIRecord.items.FindLast(item => item.rect.y == name.rect.y && item.rect.x > name.rect.x).text;
	}

	[Fact]
	public void LevelChosenInTheSelectorIsLaunched()
	{
		openSelector(account => {
			LevelData level = account.levels[66];
			level.timesFinished = 4;
			level.timesDied = 3;
			level.timesReset = 2;
			level.timesStarted = 9;
		});

		TestGame.key(KeyCode.RightArrow, 30);
		Assert.Equal("4", valueBeside("Finishes"));
		Assert.Equal("3", valueBeside("Deaths"));
		Assert.Equal("2", valueBeside("Restarts"));
		Assert.Equal("9", valueBeside("Tries"));
		TestGame.key(KeyCode.Return, 120);

		Assert.Equal(66, launched);
	}

	[Fact]
	public void ElevatorGoesDownOnlyBelowABeatenBoss()
	{
		openSelector();

		TestGame.key(KeyCode.UpArrow, 30);
		TestGame.key(KeyCode.DownArrow, 120);
		Assert.True(TestGame.drawn("Elevator (Floor -1)"));
		Accounts.current.levels[LevelSelector.levelMapping[0][LevelSelector.SLOT_BOSS]].skullWonTier = 1;
		TestGame.key(KeyCode.DownArrow, 120);
		Assert.True(TestGame.drawn("Elevator (Floor -2)"));
		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);

		Assert.Equal(LevelSelector.levelMapping[1][0], launched);
	}

	[Fact]
	public void BossAndBeerPortalsOpenAtEightSkullsAndEightBeers()
	{
		openSelector(account => {
			for (int slot = 0; slot < 8; slot++)
			{
				account.levels[LevelSelector.levelMapping[0][slot]].skullWonTier = slot < 7 ? 1 : -1;
				account.levels[LevelSelector.levelMapping[0][slot]].tauntFound = true;
			}
		});

		TestGame.key(KeyCode.LeftArrow, 10);
		TestGame.key(KeyCode.LeftArrow, 10);
		TestGame.key(KeyCode.LeftArrow, 30);
		Assert.True(TestGame.drawn("7/8"));
		TestGame.key(KeyCode.Return, 120);
		Assert.Equal(-1, launched);
		TestGame.key(KeyCode.RightArrow, 30);
		TestGame.key(KeyCode.Return, 120);

		Assert.Equal(LevelSelector.levelMapping[0][LevelSelector.SLOT_TAUNT], launched);
	}

	[Fact]
	public void MainMenuButtonLeavesTheSelector()
	{
		openSelector();

		TestGame.click("Main Menu", 120);

		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
