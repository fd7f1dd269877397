/*
 * Works the Options screen through its tabs: sliders, checkboxes, quality, audio, bonus options
 * and key bindings. Each test restarts with TestGame.start on the same folder to show that Back
 * saved the changes and the next start read them back. Key bindings are checked through Rewired's
 * player 0 after scripted key presses. A settings file that cannot be parsed falls back to the
 * defaults.
 */
using System.IO;
using Rewired;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class OptionsTests
{
	/// <summary>
	/// Needs a TestGame.start first; it goes to the main menu, opens Options and selects the tab by
	/// its label.
	/// </summary>
	private static void openOptions(string tab)
	{
		TestGame.scene("MainMenu");
		TestGame.click("Options");
		TestGame.click(tab);
	}

	[Fact]
	public void EachTabChangesTheSettingsAndBackSavesThemForTheNextStart()
	{
		string folder = TestGame.start();
		openOptions("Mouse");
		// The glasses checkbox is pressed later on the Bonus tab with this taunt marked found.
		Accounts.current.levels[LevelMetadata.HELLIKU_GLASSES].tauntFound = true;
		Rect sensitivity = OptionsPsd.tabMouse_sliderMouseSensitivity_area_rect;
		// The point is given inside the slider area: the horizontal middle of the drag area, at
		// half the slider height. Here that sets 4.55.
		TestGame.press(sensitivity, new Rect(SliderPsd.drag_area_x + SliderPsd.drag_area_width / 2, sensitivity.height / 2, 0, 0));
		Assert.True(TestGame.drawn("4.55"));
		TestGame.press(OptionsPsd.tabMouse_mouseY_rect, CheckboxPsd.normal_rect);
		TestGame.click("Graphics");
		// One step along the quality list leaves the quality level at 3.
		TestGame.press(OptionsPsd.tabGraphics_qualityLevel_rect, ListPsd.nextNormal_rect);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		TestGame.click("Audio");
		TestGame.press(OptionsPsd.tabAudio_muteMusicVolume_area_rect, CheckboxPsd.normal_rect);
		Assert.True(AudioManager.muteMusic);
		TestGame.click("Bonus");
		TestGame.press(OptionsPsd.tabBonus_glasses_rect, CheckboxPsd.normal_rect);
		TestGame.click("Back");
		Assert.False(Options.active);
		// Back has written the settings file into the save folder.
		Assert.True(File.Exists(folder + "/RallerixSettings-v13v.bin"));

		TestGame.start(folder);
		openOptions("Mouse");
		Assert.True(TestGame.drawn("4.55"));
		Assert.Equal(4.55f, GameSettings.settings.mouseSensitivity, 2);
		// Inverting mouse Y stores -1 as the Y look modifier.
		Assert.Equal(-1f, GameSettings.settings.mouseLookModifierY);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.True(GameSettings.settings.muteMusic);
		Assert.True(GameSettings.settings.showGlasses);
	}

	[Fact]
	public void RestoreSetsTheDefaultsOfTheOpenTabOnly()
	{
		TestGame.start();
		openOptions("Mouse");
		Rect sensitivity = OptionsPsd.tabMouse_sliderMouseSensitivity_area_rect;
		// Pressing the left edge of the drag area sets the lowest sensitivity, which is checked as
		// 0.1 below.
		TestGame.press(sensitivity, new Rect(SliderPsd.drag_area_x, sensitivity.height / 2, 0, 0));
		TestGame.press(OptionsPsd.tabMouse_mouseY_rect, CheckboxPsd.normal_rect);
		TestGame.click("Audio");
		TestGame.press(OptionsPsd.tabAudio_muteMusicVolume_area_rect, CheckboxPsd.normal_rect);
		// Restore on the Audio tab resets mute music only; the mouse sensitivity keeps its 0.1
		// until the Mouse tab's own Restore sets 2.00.
		TestGame.click("Restore");
		Assert.False(GameSettings.settings.muteMusic);
		Assert.Equal(0.1f, GameSettings.settings.mouseSensitivity, 3);

		TestGame.click("Mouse");
		TestGame.click("Restore");
		Assert.True(TestGame.drawn("2.00"));
		Assert.Equal(GameSettings.DEFAULT_MOUSE_LOOK_MODIFIER_Y, GameSettings.settings.mouseLookModifierY);
	}

	[Fact]
	public void AKeyBoundInTheKeyboardTabDrivesItsActionAfterANewStart()
	{
		string folder = TestGame.start();
		openOptions("Keyboard");
		// Clicking the Space binding waits for a key, and J then takes its place.
		TestGame.click("Space", 10);
		TestGame.key(KeyCode.J);
		Assert.True(TestGame.drawn("J"));
		Assert.False(TestGame.drawn("Space"));
		TestGame.click("Back");

		TestGame.start(folder);
		TestGame.scene("MainMenu");
		Player player = ReInput.players.GetPlayer(0);
		ScriptedInput.Press(KeyCode.J);
		Engine.Frame(1);
		Assert.True(player.GetButtonDown(RewiredActions.Jump));
		// Clear releases the held key, so the Space press is judged on its own.
		ScriptedInput.Clear();
		ScriptedInput.Press(KeyCode.Space);
		Engine.Frame(1);
		Assert.False(player.GetButton(RewiredActions.Jump));
		ScriptedInput.Clear();
		TestGame.click("Options");
		TestGame.click("Keyboard");
		Assert.True(TestGame.drawn("J"));

		// Restoring the keyboard defaults and leaving with Back saves them, so the next start
		// shows Space again.
		TestGame.click("Restore");
		TestGame.click("Back");
		TestGame.start(folder);
		openOptions("Keyboard");
		Assert.True(TestGame.drawn("Space"));
		Assert.False(TestGame.drawn("J"));
	}

	[Fact]
	public void EscapeCancelsARebindATakenKeyLeavesItsActionAnEmptySlotAddsAKeyRightClickClearsAndEscapeCloses()
	{
		TestGame.start();
		openOptions("Keyboard");
		Player player = ReInput.players.GetPlayer(0);
		TestGame.click("Space", 10);
		// Escape while a key is awaited cancels the rebind and leaves Options open.
		TestGame.key(KeyCode.Escape);
		Assert.True(Options.active);
		Assert.True(TestGame.drawn("Space"));

		TestGame.click("Space", 10);
		// W, already used for moving forward, moves to Jump and leaves its move slot empty.
		TestGame.key(KeyCode.W);
		Assert.True(OptionsPsd.tabKeyboard_buttonJump_rect.Contains(TestGame.find("W").rect.center));
		Assert.False(GUIRecord.items.Exists(item => item.text == "W" && OptionsPsd.tabKeyboard_buttonMoveForward_rect.Contains(item.rect.center)));
		// The empty second Jump slot is pressed and takes K, so Jump then has two keys.
		TestGame.press(OptionsPsd.tabKeyboard_buttonJump2_rect, ButtonPsd.normal_rect);
		Engine.Frame(8);
		TestGame.key(KeyCode.K);
		Assert.True(OptionsPsd.tabKeyboard_buttonJump2_rect.Contains(TestGame.find("K").rect.center));
		foreach (KeyCode key in new KeyCode[] { KeyCode.W, KeyCode.K }) {
			ScriptedInput.Press(key);
			Engine.Frame(1);
			Assert.True(player.GetButton(RewiredActions.Jump));
			// With W moved, pressing it drives only Jump, with no vertical movement.
			Assert.Equal(0f, player.GetAxis(RewiredActions.Move_Vertical));
			ScriptedInput.Clear();
		}

		// Mouse button 1, the right button, clears the Tab binding, so Tab no longer drives
		// ShowScores.
		ScriptedInput.Click(TestGame.find("Tab").rect.center, 1);
		Engine.Frame(2);
		Assert.False(TestGame.drawn("Tab"));
		ScriptedInput.Press(KeyCode.Tab);
		Engine.Frame(1);
		Assert.False(player.GetButton(RewiredActions.ShowScores));
		ScriptedInput.Clear();
		// With no rebind waiting, Escape closes Options.
		TestGame.key(KeyCode.Escape);
		Assert.False(Options.active);
	}

	[Fact]
	public void ASettingsFileThatCannotBeReadGivesTheDefaults()
	{
		string folder = TestGame.start();
		// The file ends with an unclosed element and holds a non-numeric field of view, so it
		// cannot be read and the default of 70.0 is drawn.
		File.WriteAllText(folder + "/RallerixSettings-v13v.bin", "<Settings><fov>wide</fov>");
		openOptions("Graphics");
		Assert.True(TestGame.drawn("70.0"));
	}
}
