using System.Linq;
using UnityEngine;
using Xunit;

public class OneLinersTests
{
	class SubtitlesScreen : MonoBehaviour
	{
		void OnGUI()
		{
			RallerixUI.recalculateMatrices();
			OneLiners.drawSubtitles();
		}
	}

	static bool subtitleDrawn(string subtitle)
	{
		return GUIRecord.items.Any(item => item.kind == "label" && item.text == subtitle);
	}

	[Fact]
	public void HookLineIsSpokenWithSubtitlesWhileTheyAreOn()
	{
		Engine.Reset();
		Settings oldSettings = GameSettings.settings;
		GameSettings.settings = new Settings();
		GameSettings.settings.displaySubtitles = true;
		new GameObject("AudioManager").AddComponent<OneLiners>();
		new GameObject("Screen").AddComponent<SubtitlesScreen>();
		OneLiners.OneLiner[] died = OneLiners.marty.hooks.died.Concat(OneLiners.satan.hooks.died).ToArray();
		foreach (OneLiners.OneLiner line in died)
		{
			line.clip = AudioClip.Create("died", 2 * 44100, 1, 44100, false);
			line.subtitle = "test subtitle";
		}

		try
		{
			OneLiners.died();
			Assert.True(OneLiners.isSpeaking());

			Engine.Frame();
			Assert.True(OneLiners.isSpeaking());
			Assert.True(subtitleDrawn("test subtitle"));

			GameSettings.settings.displaySubtitles = false;
			Engine.Frame();
			Assert.True(OneLiners.isSpeaking());
			Assert.False(subtitleDrawn("test subtitle"));

			GameSettings.settings.displaySubtitles = true;
			OneLiners.stopSpeaking();
			Engine.Frame();
			Assert.False(OneLiners.isSpeaking());
			Assert.False(subtitleDrawn("test subtitle"));
		}
		finally
		{
			foreach (OneLiners.OneLiner line in died)
			{
				line.clip = null;
				line.subtitle = string.Empty;
			}
			GameSettings.settings = oldSettings;
			Engine.Reset();
		}
	}
}
