/*
 * Clicking Credits in the main menu replaces the menu with the credits texture and a Back button.
 */
using Xunit;

[Collection("Game")]
public class PlayerTests
{
	[Fact]
	public void MainMenuShowsTheCreditsAfterAClickOnCredits()
	{
		TestGame.start();
		TestGame.scene("MainMenu");

		TestGame.click("Credits");

		Assert.True(TestGame.drawnTexture("credits"));
		Assert.True(TestGame.drawn("Back"));
		Assert.False(TestGame.drawn("Credits"));
	}
}
