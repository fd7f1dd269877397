using UnityEngine;
using Xunit;

[Collection("Game")]
public class LevelComponentTests
{
	// The settings and the sound manager that level objects use, as the game starts them, without a scene around them.
	static void startWorld()
	{
		TestGame.start();
		Game.commonInit();
	}

	// Degrees between two rotations.
	static float angle(Quaternion a, Quaternion b)
	{
		Quaternion d = Quaternion.Inverse(a) * b;
		double sine = System.Math.Sqrt((double)d.x * d.x + (double)d.y * d.y + (double)d.z * d.z);
		return (float)(2.0 * System.Math.Atan2(sine, System.Math.Abs(d.w))) * Mathf.Rad2Deg;
	}

	[Fact]
	public void MineSetOffByContactStartsTheMovingPlatformItsTriggerNames()
	{
		startWorld();
		GameObject level = new GameObject("Level");

		GameObject platformObject = new GameObject("MovingPlatform_1");
		platformObject.transform.parent = level.transform;
		platformObject.transform.position = new Vector3(10f, 0f, 0f);
		MovingPlatform platform = platformObject.AddComponent<MovingPlatform>();
		platform.startActiveValue = MovingPlatform.ACTIVE_DISABLED;
		platform.waypoints = new MovingPlatform.Waypoint[] {
			new MovingPlatform.Waypoint { position = new Vector3(10f, 5f, 0f), rotation = Quaternion.identity, duration = 1f }
		};

		GameObject switchObject = new GameObject("Switch");
		switchObject.transform.parent = level.transform;
		switchObject.transform.position = new Vector3(2f, 0f, 0f);
		switchObject.AddComponent<BoxCollider>();
		switchObject.AddComponent<TriggerObject>().activateTargets = new string[] { "MovingPlatform_1" };

		GameObject mineObject = new GameObject("Mine");
		mineObject.transform.parent = level.transform;
		mineObject.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { new Material(), new Material() };
		mineObject.AddComponent<SphereCollider>();
		GameObject shell = new GameObject("MineShell");
		shell.transform.parent = mineObject.transform;
		shell.AddComponent<MeshRenderer>();
		Mine mine = mineObject.AddComponent<Mine>();
		mine.shell = shell;

		Engine.Frame(30);
		Assert.Equal(new Vector3(10f, 0f, 0f), platformObject.transform.position);

		mine.activate(); // what the player's contact with the mine does
		Engine.Frame(6);  // 0.1 s: still counting down
		Assert.Equal(new Vector3(10f, 0f, 0f), platformObject.transform.position);
		Assert.True(mineObject.GetComponent<MeshRenderer>().enabled);

		Engine.Frame(9);  // past 0.2 s: the blast sets off the switch, which starts the platform
		Assert.False(mineObject.GetComponent<MeshRenderer>().enabled);
		Engine.Frame(30);
		float height = platformObject.transform.position.y;
		Assert.InRange(height, 1f, 4.9f);
		Engine.Frame(60);
		Assert.True(Vector3.Distance(new Vector3(10f, 5f, 0f), platformObject.transform.position) < 1e-4f);
	}

	[Fact]
	public void AxeViewCopyIsDrawnBetweenTheLastTwoFixedSteps()
	{
		startWorld();
		Engine.frameDeltaTime = 0.01f; // two frames per fixed step
		Game.restartTimestamp = 0f;    // the swing's phase counts from the level restart

		GameObject axeObject = new GameObject("Axe");
		axeObject.AddComponent<MeshFilter>();
		MeshRenderer axeRenderer = axeObject.AddComponent<MeshRenderer>();
		axeObject.AddComponent<Rigidbody>();
		GameObject trail = new GameObject("Trail");
		trail.transform.parent = axeObject.transform;
		trail.AddComponent<TrailRenderer>();
		AxeAnimation axe = axeObject.AddComponent<AxeAnimation>();
		axe.soundSource = axeObject;
		axe.trail = trail;

		Engine.Frame(2); // t = 0.02, a fixed step has just run
		Transform view = GameObject.Find("Axe_viewClone").transform;
		Assert.False(axeRenderer.enabled);
		Assert.True(view.GetComponent<MeshRenderer>().enabled);
		Quaternion earlierStep = axeObject.transform.rotation;

		Engine.Frame(2); // t = 0.04
		Quaternion laterStep = axeObject.transform.rotation;
		Assert.True(angle(earlierStep, laterStep) > 0.5f);
		Assert.True(angle(earlierStep, view.rotation) < 0.01f);

		Engine.Frame(1); // t = 0.05, half way to the next step
		Assert.Equal(laterStep, axeObject.transform.rotation);
		Assert.True(angle(Quaternion.Slerp(earlierStep, laterStep, 0.5f), view.rotation) < 0.01f);

		Engine.Frame(1); // t = 0.06
		Assert.True(angle(laterStep, view.rotation) < 0.01f);
	}
}
