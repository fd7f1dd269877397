/*
 * Checks the main menu and what happens on the way to it. Booting into DemoStartup requests a quit
 * and stops before any AudioManager exists, while a start straight into MainMenu creates one
 * AudioManager and an account. The quit dialog takes clicks away from the menu behind it. Extras
 * counts profile stats, and Endless Mode switches scene only after a transition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class MenuTests
{
	[Fact]
	public void BootStopsAtTheSteamLaunchCheckAndTheMenuStartsBehindIt()
	{
		TestGame.start();
		TestGame.scene("DemoStartup");
		// The launch check asks the application to quit, and the scene does not move on.
		Assert.True(Application.quitRequested);
		Assert.Equal("DemoStartup", SceneManager.GetActiveScene().name);
		Assert.Empty(Object.FindObjectsOfType<AudioManager>());

		TestGame.start();
		TestGame.scene("MainMenu");
		Assert.Single(Object.FindObjectsOfType<AudioManager>());
		Assert.NotNull(Accounts.current);
		Assert.True(TestGame.drawn("Single Player"));
	}

	[Fact]
	public void QuitDialogNoClosesItAndYesQuits()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		TestGame.click("Quit");
		Assert.True(TestGame.drawn("Yes"));
		// Clicking where Options is drawn must not open it while the dialog is up.
		TestGame.click("Options"); // the menu behind the dialog takes no clicks
		Assert.False(Options.active);
		TestGame.click("No");
		Assert.False(TestGame.drawn("Yes"));
		Assert.False(Application.quitRequested);

		TestGame.click("Quit");
		TestGame.click("Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ExtrasShowTheGlobalStatsOfTheProfileAndTheOutroOfAFinishedEnding()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		// Skull tiers 2, 1 and 1 give 3 skulls, one of them uber. With two beers that makes 3 + 1
		// + 2 = 6 of 3 × 91 = 273, about 2.2 %, which is drawn as 2%.
		Accounts.current.levels[LevelSelector.levelMapping[0][0]].skullWonTier = 2;
		Accounts.current.levels[LevelSelector.levelMapping[0][1]].skullWonTier = 1;
		Accounts.current.levels[LevelSelector.levelMapping[3][2]].skullWonTier = 1;
		Accounts.current.levels[LevelSelector.levelMapping[1][0]].tauntFound = true;
		Accounts.current.levels[LevelSelector.levelMapping[4][1]].tauntFound = true;
		Accounts.current.levels[LevelSelector.levelMapping[1][0]].timesDied = 7;
		Accounts.current.levels[LevelSelector.levelMapping[2][0]].timesFinished = 3;
		Accounts.current.levels[136].finished = true;
		TestGame.click("Extras");
		Assert.True(TestGame.drawn("3/91")); // skulls
		Assert.True(TestGame.drawn("1/91")); // uber skulls
		Assert.True(TestGame.drawn("2/91")); // beers
		Assert.True(TestGame.drawn("2%")); // 6 of 273
		Assert.True(TestGame.drawn("7")); // deaths
		Assert.True(TestGame.drawn("3")); // finishes
		Assert.True(TestGame.drawn("Watch outro 1"));
		Assert.False(TestGame.drawn("Watch outro 2"));
	}

	[Fact]
	public void EndlessModeLoadsItsSceneAfterTheWipe()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		TestGame.click("Endless Mode", 20);
		// Twenty frames in, the wipe is still covering the menu, so the scene has not changed yet.
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Engine.Frame(100);
		Assert.Equal("EndlessMode", SceneManager.GetActiveScene().name);
	}
}
