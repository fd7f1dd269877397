using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class PlayerTests
{
	[Fact]
	public void MainMenuShowsTheCreditsAfterAClickOnCredits()
	{
		Engine.Reset();
		ScriptedInput.Clear();
		Application.persistentDataPath = Directory.CreateTempSubdirectory("player").FullName;
		Options.active = false; // a static of the game: a new start has the options closed
		Program.registerScenes();
		SceneManager.LoadScene("MainMenu");
		Engine.Frame(60);

		GUIRecord.Item credits = GUIRecord.items.Find(item => item.text == "Credits");
		Assert.NotNull(credits);
		ScriptedInput.Click(credits.rect.center);
		Engine.Frame(2);

		Assert.Contains(GUIRecord.items, item => item.kind == "texture" && item.texture == "credits");
		Assert.Contains(GUIRecord.items, item => item.text == "Back");
		Assert.DoesNotContain(GUIRecord.items, item => item.text == "Credits");
	}
}
