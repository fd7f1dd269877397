/*
 * Plays level 61 with props and hazards added at runtime and checks each: the gravity pickup's
 * hand plate and rings, a fireball breaking a cracked wall, a fireball thrown at the feet, a
 * mine's delayed blast, and darts breaking a ghost platform and then the platform it leaves before
 * killing the player. run removes the exit so the player keeps falling past what is placed. place
 * loads a prefab from Resources and parents the copy under Game.level, as the course's own pieces
 * are.
 */
using UnityEngine;
using Xunit;
using State = GameManager.GameplayState;

[Collection("Game")]
public class HazardTests
{
	// A run of level 61 without its exit, so the player keeps falling beside the hazards put in.
	static GameManager run()
	{
		GameManager manager = LevelPlayTests.play();
		// DestroyImmediate removes the exit at once rather than at the end of the frame, so no
		// frame runs with it.
		Object.DestroyImmediate(Game.level.transform.Find("Exit").gameObject);
		Engine.Frame(3);
		return manager;
	}

	static GameObject place(string prop, Vector3 position)
	{
		GameObject placed = (GameObject)Object.Instantiate(Resources.Load(prop), position, Quaternion.identity);
		placed.transform.parent = Game.level.transform;
		return placed;
	}

	[Fact]
	public void PickupSetsThePowerThePlateAndTheHandRingsThatFollowTheGravityFlip()
	{
		GameManager manager = LevelPlayTests.play(null, false);
		Transform hand = CharacterView.instance.hands[0].transform;
		// Reading materials gives the renderer its own copies; the test keeps the third one and
		// later sees its texture change, so the game changes that same copy.
		Material plate = hand.Find("DemonHand/DemonHand").GetComponent<SkinnedMeshRenderer>().materials[2];
		Assert.Equal("powerupNone", plate.mainTexture.name);

		LevelPlayTests.shootThePowerup(manager);
		Assert.Equal("powerupGravity", plate.mainTexture.name);
		Assert.True(hand.Find("Gravity").gameObject.activeSelf);
		MeshRenderer[] rings = hand.GetComponentsInChildren<MeshRenderer>(); // the four rings of HandEffects
		Assert.Equal(4, rings.Length);
		// The trailing space in "HandEffectGravity " keeps "HandEffectGravityReversed" from
		// matching, so this checks the unflipped material.
		Assert.All(rings, ring => Assert.StartsWith("HandEffectGravity ", ring.sharedMaterial.name));

		ScriptedInput.Press(KeyCode.Mouse1); // the power's button flips gravity while held
		Engine.Frame(2);
		Assert.True(Physics.gravity.y > 0f);
		Assert.True(hand.Find("GravityOn").gameObject.activeSelf);
		Assert.All(rings, ring => Assert.StartsWith("HandEffectGravityReversed", ring.sharedMaterial.name));
		ScriptedInput.Release(KeyCode.Mouse1);
		Engine.Frame(2);
		// Once the button is released, gravity points down again within two frames.
		Assert.True(Physics.gravity.y < 0f);
	}

	[Fact]
	public void FireballFliesIntoACrackedWallBreaksItAndBurnsOut()
	{
		run();
		Transform eye = CharacterView.instance.playerCamera.transform;
		GameObject wall = GameObject.CreatePrimitive(PrimitiveType.Plane);
		wall.transform.parent = Game.level.transform;
		wall.transform.position = eye.position + eye.forward * 8f;
		// The plane's up is its normal; turning it to −forward makes its face look back at the
		// camera, 8 units ahead.
		wall.transform.rotation = Quaternion.FromToRotation(Vector3.up, -eye.forward);
		wall.AddComponent<CollisionRule>().isCracked = true;
		wall.AddComponent<CrackedPlatform>();

		ScriptedInput.Click(LevelPlayTests.middle); // the fire button
		Engine.Frame(3);
		Projectile fireball = Object.FindObjectsOfType<Projectile>()[0];
		Vector3 shot = fireball.transform.position;
		Engine.Frame(3);
		// The dot product with the view direction measures travel along the aim: more than 1 unit
		// in three frames.
		Assert.True(Vector3.Dot(fireball.transform.position - shot, eye.forward) > 1f);
		Assert.True(wall.GetComponent<MeshRenderer>().enabled);

		Engine.Frame(20);
		// Unity's == reports a destroyed object as null, so this checks the fireball was destroyed
		// on hitting the wall.
		Assert.True(fireball == null);
		// The cracked wall's renderer being off and a destroy animation present show the wall
		// broke.
		Assert.False(wall.GetComponent<MeshRenderer>().enabled);
		Assert.NotEmpty(Object.FindObjectsOfType<PlatformDestroyAnimation>());
	}

	[Fact]
	public void FireballThrownAtTheFeetLeavesTheThrowerAlive()
	{
		GameManager manager = run();
		Vector2 down = new Vector2(960f, 1000f);
		ScriptedInput.MoveMouse(down);
		// The mouse is moved and given two frames, so the aim points down before the click.
		Engine.Frame(2);
		ScriptedInput.Click(down); // the fireball starts inside the thrower's box
		Engine.Frame(10);
		Assert.Equal(1, Accounts.current.fireballsShotCount);
		// One fireball counted and the run still in play show the throw went off without killing
		// the thrower.
		Assert.Equal(State.IN_GAME, manager.gameplayState);
	}

	[Fact]
	public void MineShellTouchedBlowsTheMineUpAfterItsDelayAndTheBlastKills()
	{
		GameManager manager = run();
		// Below, aside: the player falls into the shell, not the core.
		GameObject mine = place("Props/Mine", manager.transform.position + new Vector3(1.2f, -2f, 0f));
		Engine.Frame(15); // touched the shell, and still counting down
		Assert.Equal(State.IN_GAME, manager.gameplayState);
		Assert.True(mine.GetComponent<MeshRenderer>().enabled);

		// Fifteen more frames pass the mine's delay: its renderer is off and the blast has ended
		// the run.
		Engine.Frame(15);
		Assert.False(mine.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(State.FAIL_LEVEL, manager.gameplayState);
		Assert.Equal(Accounts.KILLED_BY_MINE, Accounts.current.killedBy);
	}

	[Fact]
	public void DartsBreakTheGhostPlatformInTheirWayThenItsPlatformThenKillAndTheRestartBringsTheGhostBack()
	{
		GameManager manager = run();
		Vector3 player = manager.transform.position;
		// The dart template, out of play as a prefab is.
		GameObject dart = new GameObject("Dart");
		dart.transform.parent = new GameObject("Prefabs").transform;
		// The template's parent is inactive, so the dart never runs itself; DartGun gets it as
		// dartObject.
		dart.transform.parent.gameObject.SetActive(false);
		dart.AddComponent<SphereCollider>().radius = 0.2f;
		dart.AddComponent<CollisionRule>().canKill = true;
		dart.AddComponent<Dart>();
		GameObject gun = new GameObject("DartGun");
		gun.transform.parent = Game.level.transform;
		gun.transform.position = player + new Vector3(0f, -10f, 0f);
		gun.transform.rotation = Quaternion.Euler(-90f, 0f, 0f); // shoots up at the falling player
		gun.AddComponent<Animation>();
		DartGun dartGun = gun.AddComponent<DartGun>();
		dartGun.dartObject = dart;
		// One dart every 0.1 s; the frame counts below follow the first, second and third darts.
		dartGun.timeBetweenShoots = 0.1f;
		GameObject ghost = place("Props/GhostPlatform", player + new Vector3(0f, -5f, 0f));
		Engine.Frame(16); // the first dart breaks the ghost, which leaves a platform in its place
		// The ghost's collider turned off and one SpawnedPlatform present show the first dart
		// broke the ghost.
		Assert.False(ghost.GetComponentInChildren<MeshCollider>().enabled);
		Assert.Single(Object.FindObjectsOfType<SpawnedPlatform>());
		Engine.Frame(4); // the second breaks that platform
		Assert.Empty(Object.FindObjectsOfType<SpawnedPlatform>());
		Engine.Frame(15); // the third reaches the player
		Assert.Equal(State.FAIL_LEVEL, manager.gameplayState);
		Assert.Equal(Accounts.KILLED_BY_DART, Accounts.current.killedBy);

		TestGame.key(KeyCode.R);
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		// Restarting with R brings the ghost's collider back on and leaves no darts in the scene.
		Assert.True(ghost.GetComponentInChildren<MeshCollider>().enabled);
		Assert.Empty(Object.FindObjectsOfType<Dart>());
	}
}
