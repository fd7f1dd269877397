/*
 * Runs the game through scripted scenes and frames and checks its audio: which soundtrack clips
 * the AudioManager's sources play and in what order, the mixer levels set from the volume
 * settings, level sounds started by name, and beat data saved by the visual editor and read back.
 * Each test begins with TestGame.start. The helpers below read the playing sources and the mixer's
 * exposed floats rather than any sound output. The last test overwrites two Resources files and
 * puts their bytes back in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class AudioTests
{
	// The soundtracks the AudioManager is playing, loudest first.
	static string[] music()
	{
		// Only clips named with the "AudioClip - " prefix count as music, so other sources on the
		// same object are left out; sorting by volume puts the louder of two crossfading tracks
		// first.
		return AudioManager.instance.gameObject.GetComponents<AudioSource>()
			.Where(source => source.isPlaying && source.clip.name.StartsWith("AudioClip - "))
			.OrderByDescending(source => source.volume).Select(source => source.clip.name).ToArray();
	}

	/// <summary>
	/// NaN marks a parameter the mixer does not expose, and no expected level equals it.
	/// </summary>
	static float mixer(string group) { float dB; return AudioManager.instance.masterMixer.GetFloat(group, out dB) ? dB : float.NaN; }

	[Fact]
	public void MenuMusicGivesWayToTheZoneTrackWhichMovesOnBeforeItEnds()
	{
		TestGame.start();
		GameSettings.settings = new Settings { masterVolume = 0.8f, musicVolume = 0.5f, soundsVolume = 0.25f };
		TestGame.scene("MainMenu");
		Assert.Equal(new[] { "AudioClip - Menu" }, music());
		// The mixer gets decibels from master times channel volume: 0.8 × 0.5 = 0.4 gives
		// 20·log10(0.4) ≈ −7.959 dB, and the sounds line is 0.8 × 0.25 = 0.2, about −13.979 dB,
		// compared to three decimals.
		Assert.Equal(20 * Mathf.Log10(0.4f), mixer("MusicVolume"), 3);
		Assert.Equal(20 * Mathf.Log10(0.2f), mixer("SoundsVolume"), 3);

		TestGame.scene("Game", 10); // the crossfade to the zone track has begun
		TestGame.scene("LevelSelector", 10);
		TestGame.scene("Game", 300); // level 61 is in the first zone
		Assert.Equal(new[] { "AudioClip - Track1" }, music());

		Engine.Frame(420); // the 12 s track crossfades to the next over its last 5 s
		Assert.Single(music());
		// Either following track is accepted, so this does not pin which one the zone moves on to.
		Assert.Contains(music()[0], new[] { "AudioClip - Track2", "AudioClip - Track3" });
	}

	[Fact]
	public void LaterZonePlaysTheTracksUpToItsOwnInARepeatingOrder()
	{
		TestGame.start();
		Game.commonInit();
		AudioManager.playGameSoundtrack(4);
		List<string> heard = new List<string>();
		// Up to 4800 frames are stepped, stopping once six changes of the loudest track are
		// recorded.
		for (int frame = 0; frame < 60 * 80 && heard.Count < 6; frame++) {
			Engine.Frame();
			// A track is added only when it differs from the last one added, so a track held over
			// many frames is listed once.
			if (heard.Count == 0 || heard[heard.Count - 1] != music()[0])
				heard.Add(music()[0]);
		}

		// Zone index 4 starts on Track5; the first five heard are Tracks 1 to 5 in some order, and
		// the sixth repeating the first shows the order cycles.
		Assert.Equal("AudioClip - Track5", heard[0]);
		Assert.Equal(Enumerable.Range(1, 5).Select(i => "AudioClip - Track" + i), heard.Take(5).OrderBy(name => name));
		Assert.Equal(heard[0], heard[5]);
	}

	[Fact]
	public void LevelSoundsPlayByNameAndTheirDimLowersTheMusicForItsTime()
	{
		TestGame.start();
		GameSettings.settings = new Settings();
		Game.commonInit();
		GameObject mine = new GameObject("Mine");
		Sound3D explosion = mine.AddComponent<Sound3D>();
		explosion.clipName = "mineExplosion";
		explosion.startActive = true;
		explosion.delay = 0.5f;
		explosion.dimMusicTime = 2;
		Sound2D bounce = mine.AddComponent<Sound2D>();
		bounce.clipName = "bounce";
		bounce.triggersRequired = 2;
		// Twenty frames fall short of the explosion's 0.5 s delay, while the bounce still waits
		// for its second trigger.
		Engine.Frame(20);
		AudioSource source = mine.GetComponent<AudioSource>();
		Assert.False(source.isPlaying); // not before its delay
		bounce.setActive(true);
		Engine.Frame();
		Assert.False(AudioManager.isPlaying2DSound(AudioManager.sounds2D.bounce)); // not before its second trigger

		bounce.setActive(true);
		Engine.Frame(20);
		Assert.True(AudioManager.isPlaying2DSound(AudioManager.sounds2D.bounce));
		Assert.True(source.isPlaying);
		Assert.Equal("Sounds3D_mineExplosion", source.clip.name);
		Assert.Equal(1f, source.spatialBlend);
		// The full music level for default Settings is expected as 0.9 × 0.75 = 0.675; during the
		// dim it is 0.3 × 0.675 = 0.2025, or about −13.873 dB.
		float full = 0.9f * 0.75f;
		Assert.Equal(20 * Mathf.Log10(0.3f * full), mixer("MusicVolume"), 3);

		// Another 120 frames pass the 2 s dim that began with the explosion, so music returns to
		// 20·log10(0.675) ≈ −3.414 dB.
		Engine.Frame(120);
		Assert.Equal(20 * Mathf.Log10(full), mixer("MusicVolume"), 3);
	}

	[Fact]
	public void BeatEventsAndSamplesWrittenByTheToolAreReadBack()
	{
		string folder = Application.dataPath + "/Resources/Audio/Soundtracks/";
		byte[] events = File.ReadAllBytes(folder + "AudioEventsData.bytes");
		// Both files are read before the editor writes them, so the finally block leaves the files
		// on disk as they were, whether the asserts pass or not.
		byte[] samples = File.ReadAllBytes(folder + "AudioSamplesData.bytes");
		try {
			TestGame.start();
			AudioVisualisations.allEvents = new List<AudioVisualEvents>(); // whatever an earlier run left in the file
			TestGame.scene("AudioVisualEditor", 10);
			TestGame.click(" Track2");
			ScriptedInput.Click(new Vector2(970, 100)); // the middle of the song: the zoom shows 48% to 52%
			Engine.Frame(2);
			TestGame.click("Add 1");
			ScriptedInput.Click(new Vector2(970, 350)); // the middle of the zoom
			Engine.Frame(2);
			TestGame.click("Add 2");
			TestGame.click("Serialize\nall samples");

			TestGame.start(); // a new start of the game reads the files
			// A type initializer runs once per process, so it is called again through a
			// DynamicMethod that skips visibility checks, rebuilding the static state from the
			// files just written.
			DynamicMethod load = new DynamicMethod("load", null, null, typeof(AudioVisualisations), true);
			load.GetILGenerator().Emit(OpCodes.Call, typeof(AudioVisualisations).TypeInitializer);
			load.GetILGenerator().Emit(OpCodes.Ret);
			load.Invoke(null, null);
			AudioVisualisations.setSong("AudioClip - Track2");
			// The first event sits at 48% of the 12 s track, 5.76 s, inside this window; the
			// second, placed at the middle of the zoom, 50% or 6 s, only shows in the next window.
			AudioVisualisations.pollEvents(5.7f, 5.8f); // 48% of 12 s
			Assert.Equal(new[] { true, false }, AudioVisualisations.audioEvents);
			AudioVisualisations.pollEvents(5.9f, 6.1f);
			Assert.Equal(new[] { true, true }, AudioVisualisations.audioEvents);
			Assert.Equal(0f, AudioVisualisations.sampleVisualisation(11.9f)); // silence, as the placeholder has
		} finally {
			File.WriteAllBytes(folder + "AudioEventsData.bytes", events);
			File.WriteAllBytes(folder + "AudioSamplesData.bytes", samples);
		}
	}
}
