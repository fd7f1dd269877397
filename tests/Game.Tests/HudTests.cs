/*
 * Drives the game through scripted clicks, keys and frame steps, then checks what the HUD drew, as
 * recorded in GUIRecord.items, along with the game state behind it. Play setup comes from
 * LevelPlayTests and TestGame, and the leaderboard entries are seeded through SteamStandIn before
 * the level loads. The Game collection keeps these tests from running in parallel with the other
 * test classes that share the engine's global state.
 */
using Steamworks;
using UnityEngine;
using Xunit;
using State = GameManager.GameplayState;

[Collection("Game")]
public class HudTests
{
	/// <summary>
	/// An ascending board ranks the lower score first, so an entry at 100 sits above one at 200.
	/// </summary>
	const ELeaderboardSortMethod fastestFirst = ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending;

	/// <summary>
	/// Clicks the centre of the first recorded item drawn with this texture, then steps two frames
	/// so the click is handled and the next GUI pass is recorded.
	/// </summary>
	static void clickTexture(string name)
	{
		ScriptedInput.Click(GUIRecord.items.Find(item => item.texture == name).rect.center);
		Engine.Frame(2);
	}

	[Fact]
	public void OptionsFromTheEscapeMenuSaveASettingAndBackReturnsToTheMenu()
	{
		// The returned save folder is started again below, to show that Back wrote the subtitles
		// setting to disk.
		string folder = TestGame.start();
		LevelPlayTests.play(folder);
		TestGame.key(KeyCode.Escape);
		TestGame.click("Options");
		TestGame.click("Audio");
		TestGame.press(OptionsPsd.tabAudio_subtitles_area_rect, CheckboxPsd.normal_rect);
		TestGame.click("Back");
		Assert.False(Options.active);
		Assert.True(TestGame.drawn("Resume"));

		TestGame.start(folder);
		TestGame.scene("MainMenu");
		Assert.True(GameSettings.settings.displaySubtitles);
	}

	[Fact]
	public void FriendsTabShowsTheFriendsBoardWithTheirOwnPlacesAndTheWorldTabSwitchesBack()
	{
		SteamStandIn.Reset();
		SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, 1001, "Rival", 100, false);
		SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, 1002, "Friend", 200, true);
		// Stays on the aim screen, where the level's leaderboard is drawn.
		LevelPlayTests.play(null, false);
		Assert.True(TestGame.drawn("Rival"));

		clickTexture("topFriends");
		Assert.True(TestGame.drawnTexture("topFriendsSelected"));
		Assert.False(TestGame.drawn("Rival"));
		// The friend's row shares its height with the label 2, so the friends board keeps the
		// friend's world place instead of renumbering them first.
		Assert.Equal(TestGame.find("Friend").rect.y, TestGame.find("2").rect.y);

		clickTexture("topWorld");
		Assert.True(TestGame.drawn("Rival"));
	}

	[Fact]
	public void RestartAfterADeathInAHardcoreSpeedrunStartsTheRunOver()
	{
		TestGame.start();
		TestGame.scene("MainMenu");
		// Finishing every level of the first zone makes the Speedrun button usable.
		foreach (int level in LevelSelector.levelMapping[0])
			Accounts.current.levels[level].finished = true;
		TestGame.click("Speedrun", 10);
		// The selector shows the choices of the last speedrun: back to the first floor, hardcore on.
		for (int i = 0; i < LevelSelector.levelMapping.Length; i++)
			TestGame.press(SpeedrunSelectorPsd.zones_area_rect, ListPsd.prevNormal_rect);
		// The hardcore checkbox is pressed only when its explanation is missing, so hardcore ends
		// up on whatever the last speedrun chose.
		if (!TestGame.drawn("(You have to finish the whole speedrun without dying.)"))
			TestGame.press(SpeedrunSelectorPsd.hardcoreCheckbox_area_rect, CheckboxPsd.normal_rect);
		TestGame.click("Play", 1);
		ScriptedInput.MoveMouse(LevelPlayTests.middle); // rests there before the level, as in LevelPlayTests.play
		Engine.Frame(120);
		GameManager manager = Object.FindObjectsOfType<GameManager>()[0];
		LevelPlayTests.dieInTheLava(manager);
		Assert.True(Speedrun.progress.overallTime > 0f);

		TestGame.click("Restart", 120); // the speedrun starts again from its first level, its time at 0
		Assert.Equal(0f, Speedrun.progress.overallTime);
	}

	// The distance that the endless HUD shows, in whole metres.
	static int distanceShown()
	{
		// A label such as "37 m" loses its last two characters and parses as 37.
		string text = GUIRecord.items.Find(item => item.text != null && item.text.EndsWith(" m")).text;
		return int.Parse(text.Substring(0, text.Length - 2));
	}

	[Fact]
	public void EndlessDistanceIsTheFurthestReachedNotWhereThePlayerStands()
	{
		GameManager manager = LevelPlayTests.play(null, true, "EndlessMode");
		ScriptedInput.Press(KeyCode.W);
		Engine.Frame(90);
		ScriptedInput.Release(KeyCode.W);
		ScriptedInput.Press(KeyCode.S);
		// Tracks the largest value shown while the player walks back, so the final value can be
		// compared with the furthest point reached.
		int furthest = 0;
		for (int frame = 0; frame < 60; frame++)
		{
			Engine.Frame();
			furthest = Mathf.Max(furthest, distanceShown());
		}
		Assert.Equal(furthest, distanceShown());
		// The player stands more than a metre short of the shown distance, so the HUD is not
		// following the current z.
		Assert.True(manager.transform.position.z < furthest - 1);
	}

	[Fact]
	public void RunSlowerThanTheOnlyEntryIsShownSecond()
	{
		SteamStandIn.Reset();
		// The single rival is at 100, and the run to the exit takes longer, so after 80 frames the
		// HUD shows the second-place texture.
		SteamStandIn.AddLeaderboardEntry("level61", fastestFirst, 1001, "Rival", 100, false);
		LevelPlayTests.play();
		Engine.Frame(80);
		Assert.True(TestGame.drawnTexture("dominatedPlace2"));
	}
}
