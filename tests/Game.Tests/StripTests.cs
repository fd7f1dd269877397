/*
 * Drives the comic-strip scenes as a player does. It checks when the intro's pages switch, using
 * the active scene's name and which page roots are active. It also checks when holding Tab skips a
 * strip, and where the outro leads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class StripTests
{
	static string scene() { return SceneManager.GetActiveScene().name; }

	[Fact]
	public void IntroFromExtrasPlaysItsPagesAndReturnsToTheMenu()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		TestGame.click("Extras");
		TestGame.click("Watch intro", 10);
		Strip strip = Object.FindObjectsOfType<Strip>()[0];
		Strip.Page[] pages = strip.pages;
		Assert.True(AudioManager.isPlaying2DSound(strip.backgroundTrack));
		Assert.True(pages[0].root.activeSelf);
		Assert.False(pages[1].root.activeSelf);

		// Frames are 1/60 s, so the click's 10 frames plus these 170 make 180 frames, or 3.0 s,
		// just past the first page's end.
		Engine.Frame(170); // the first page ended at 2.96 s
		Assert.False(pages[0].root.activeSelf);
		Assert.True(pages[1].root.activeSelf);

		Engine.Frame(180); // the second page ended at 5.96 s
		Assert.Equal("MainMenu", scene());
	}

	[Fact]
	public void FirstIntroSkipsToTheLevelSelectorOnlyWhenSkipIsHeldOverASecond()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		TestGame.click("Single Player", 120);
		Assert.Equal("StripIntro", scene());

		// Tab is held for 50 frames, released for one frame, then held for 55 frames, so each hold
		// stays under 60 frames, one second. Only the 10 frames after the check take the second
		// hold to 65 frames.
		ScriptedInput.Press(KeyCode.Tab);
		Engine.Frame(50);
		ScriptedInput.Release(KeyCode.Tab);
		Engine.Frame(1);
		ScriptedInput.Press(KeyCode.Tab);
		Engine.Frame(55);
		Assert.Equal("StripIntro", scene()); // two holds of under a second each

		Engine.Frame(10);
		Assert.Equal("LevelSelector", scene());
	}

	[Fact]
	public void OutroOfTheLastLevelGoesBackToThatLevelsFinish()
	{
		TestGame.start();
		// Set after start(), which puts every static back to its first value.
		Strip.returnTo = Strip.RETURN_TO_LEVEL_SELECTOR; // as GameManager sets it after the last taunt
		TestGame.scene("StripOutro1", 10);
		ScriptedInput.Press(KeyCode.Tab);
		Engine.Frame(70);

		Assert.Equal("Game", scene());
		Assert.Equal(136, Accounts.current.lastLevel);
		Assert.Equal(GameManager.GameplayState.FINISH_LEVEL, Object.FindObjectsOfType<GameManager>()[0].gameplayState);
	}
}
