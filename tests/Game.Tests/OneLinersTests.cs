/*
 * Checks that after the Game scene's first 30 frames the level-start voice clip is playing on
 * AudioManager and is already past 0.4 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class OneLinersTests
{
	[Fact]
	public void LevelStartLineIsHeardAfterTheGameScreenTakesOver()
	{
		TestGame.start();
		TestGame.scene("Game", 30); // the placeholder voice clips are a second long
		Assert.True(OneLiners.isSpeaking());
		AudioSource voice = AudioManager.instance.gameObject.GetComponents<AudioSource>().Single(source => source.isPlaying && source.clip.name == "levelChanged");
		Assert.True(voice.time > 0.4f);
	}
}
