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
		foreach (Transform piece in Game.level.GetComponentsInChildren<Transform>())
			z = Mathf.Max(z, piece.position.z);
		return z;
	}

	static List<string> describe(Algorithm.Packet packet)
	{
		List<string> course = new List<string>();
		foreach (Algorithm.Platform platform in packet.platforms)
			course.Add(platform.position + " " + platform.renderMesh.GetMesh().vertices.Length);
		foreach (Algorithm.Instance instance in packet.instances)
			course.Add(instance.id + " " + instance.position);
		return course;
	}

	[Fact]
	public void EndlessRunSpawnsTheCourseAheadDropsItBehindAndDeathSubmitsTheDistance()
	{
		SteamStandIn.Reset(); // a Steam with no endless board yet
		GameManager manager = LevelPlayTests.play(null, true, "EndlessMode");
		Assert.Equal(State.IN_GAME, manager.gameplayState);
		Transform spawnPlatform = Game.level.transform.Find("platform 0");
		Assert.Equal(new Vector3(16f, 14f, -2f), spawnPlatform.position);
		Assert.True(spawnPlatform.GetComponent<MeshFilter>().sharedMesh.vertices.Length > 0);
		Assert.NotEmpty(spawnPlatform.gameObject.GetComponents<MeshCollider>());
		Assert.True(furthest() > 100f);

		// The stand-in's physics can't carry the player along the platforms, so the run is put
		// where it has got to.
		manager.transform.position = new Vector3(16f, 14f, 1000.7f);
		Engine.Frame(2);
		float ahead = furthest();
		Assert.True(ahead > 1000f);
		// The props' parent, made anew by the start's restart under the name ClearAll gives it.
		foreach (Transform left in Game.level.transform.Find("other objects"))
			Assert.True(left.position.z >= 600f, "left behind: " + left.name);

		LevelPlayTests.touch(manager, Game.endlessModeCrusher);
		Assert.Equal(State.FAIL_LEVEL, manager.gameplayState);
		Assert.True(TestGame.drawn("1000 m"));
		Engine.Frame(330); // the next leaderboard refresh
		Leaderboard endless = LeaderboardsBackend.endless.leaderboards[LeaderboardsBackend.LEADERBOARDS_TYPE_GLOBAL];
		Assert.Equal(1, endless.count);
		Assert.Equal("Player", endless.scores[0].name);
		Assert.Equal(1000, endless.scores[0].time);

		TestGame.click("Restart");
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		Assert.Equal(new Vector3(16f, 19f, 0f), manager.transform.position);
		Assert.Equal(new Vector3(16f, 16f, -40f), Game.endlessModeCrusher.transform.position);
		Assert.True(furthest() < ahead); // a new course from the start
	}

	[Fact]
	public void SameSeedGivesTheSameCourseAndAnotherSeedAnother()
	{
		TestGame.start();
		PremadeMetadata.init();
		Algorithm first = new Algorithm(7);
		List<string> course = describe(first.Get(60));
		course.AddRange(describe(first.Get(60)));
		Algorithm again = new Algorithm(7);
		List<string> courseAgain = describe(again.Get(60));
		courseAgain.AddRange(describe(again.Get(60)));
		Assert.NotEmpty(course);
		Assert.Equal(course, courseAgain);
		Assert.NotEqual(course, describe(new Algorithm(8).Get(120)));
	}
}
