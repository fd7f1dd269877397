/*
 * Plays endless mode with scripted keys and checks that the generated course holds the player,
 * that a fall ends the run and posts its distance to the endless leaderboard, and that Restart
 * puts the player and crusher back. A second test checks that Algorithm builds the same course for
 * the same seed. furthest reads how far the laid course reaches; describe turns a generated packet
 * into strings that compare by value.
 */
using System.Collections.Generic;
using ProcGen;
using Steamworks;
using UnityEngine;
using Xunit;
using State = GameManager.GameplayState;

[Collection("Game")]
public class EndlessTests
{
	// The furthest z of the course the pool has laid (platforms, walls, props and premades).
	static float furthest()
	{
		float z = float.MinValue;
		// GetComponentsInChildren includes the level's own transform, so the maximum covers the
		// root and every piece under it.
		foreach (Transform piece in Game.level.GetComponentsInChildren<Transform>())
			z = Mathf.Max(z, piece.position.z);
		return z;
	}

	static List<string> describe(Algorithm.Packet packet)
	{
		// Platforms are recorded by position and vertex count, then instances by id and position,
		// so two lists match only with the same pieces in the same order.
		List<string> course = new List<string>();
		foreach (Algorithm.Platform platform in packet.platforms)
			course.Add(platform.position + " " + platform.renderMesh.GetMesh().vertices.Length);
		foreach (Algorithm.Instance instance in packet.instances)
			course.Add(instance.id + " " + instance.position);
		return course;
	}

	[Fact]
	public void EndlessRunLandsOnThePlatformsAndAFallEndsTheRunOnTheBoard()
	{
		SteamStandIn.Reset(); // a Steam with no endless board yet
		GameManager manager = LevelPlayTests.play(null, true, "EndlessMode");
		CharacterMotor motor = manager.GetComponent<CharacterMotor>();
		Transform spawnPlatform = Game.level.transform.Find("platform 0");
		Assert.True(spawnPlatform.GetComponent<MeshFilter>().sharedMesh.vertices.Length > 0);
		Assert.True(furthest() > 100f);

		ScriptedInput.Press(KeyCode.W);
		Engine.Frame(60); // along the spawn platform, standing on it
		Assert.True(motor.grounded);
		// Standing height is 19, the same y the restart check below expects.
		Assert.Equal(19f, manager.transform.position.y, 3);
		ScriptedInput.Press(KeyCode.Space); // over the gap onto the next platform
		Engine.Frame(110);
		Assert.True(motor.grounded);
		Assert.InRange(manager.transform.position.z, 20f, 32f);

		Engine.Frame(50); // off its end, and down
		ScriptedInput.Release(KeyCode.W);
		ScriptedInput.Release(KeyCode.Space);
		Engine.Frame(150); // the crusher comes after the fallen player
		Assert.Equal(State.FAIL_LEVEL, manager.gameplayState);
		// The distance is z truncated to whole metres; the same number is expected drawn as "<n>
		// m" and as the board's time field.
		int distance = (int)manager.transform.position.z;
		Assert.True(distance > 32);
		Assert.True(TestGame.drawn(distance + " m"));
		Engine.Frame(330); // the next leaderboard refresh
		Leaderboard endless = LeaderboardsBackend.endless.leaderboards[LeaderboardsBackend.LEADERBOARDS_TYPE_GLOBAL];
		// The board was reset before the run, so this run's score is its only entry.
		Assert.Equal(1, endless.count);
		Assert.Equal("Player", endless.scores[0].name);
		Assert.Equal(distance, endless.scores[0].time);

		TestGame.click("Restart");
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		// Restart puts the player at (16, 19, 0) and the crusher 40 behind it and 3 lower.
		Assert.Equal(new Vector3(16f, 19f, 0f), manager.transform.position);
		Assert.Equal(new Vector3(16f, 16f, -40f), Game.endlessModeCrusher.transform.position);
	}

	[Fact]
	public void SameSeedGivesTheSameCourseAndAnotherSeedAnother()
	{
		TestGame.start();
		PremadeMetadata.init();
		Algorithm first = new Algorithm(7);
		// Two Get(60) calls on one generator continue one course; a fresh generator with seed 7
		// must repeat both packets in order.
		List<string> course = describe(first.Get(60));
		course.AddRange(describe(first.Get(60)));
		Algorithm again = new Algorithm(7);
		List<string> courseAgain = describe(again.Get(60));
		courseAgain.AddRange(describe(again.Get(60)));
		Assert.NotEmpty(course);
		Assert.Equal(course, courseAgain);
		// Seed 8 is read as one Get(120) packet; the check needs only that the lists differ.
		Assert.NotEqual(course, describe(new Algorithm(8).Get(120)));
	}
}
