using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ReplayTests
{
	/// <summary>
	/// Does the game manager's and the character's part: in the fixed steps it moves the character
	/// along a scripted run, records each pose and shoots a fireball at step 5 as the fire button
	/// does; once playing back, it steps the replay every frame.
	/// </summary>
	class Run : MonoBehaviour
	{
		public FPSInputController controller;
		public bool playingBack;
		int step;

		void FixedUpdate()
		{
			if (playingBack || step == 10)
				return;
			if (step == 0)
				Replay.startRecording(0.5f);
			controller.transform.position = pose(step);
			controller.transform.rotation = Quaternion.Euler(0f, 10f * step, 0f);
			controller.rotationY = step;
			Replay.record(controller.transform.position, controller.transform.rotation.eulerAngles.y, controller.rotationY, 1f);
			if (step == 5)
			{
				Replay.reportEvent(ReplayEvent.FIRE1);
				controller.shootFireball();
			}
			if (++step == 10)
				Replay.endRecording();
		}

		void Update()
		{
			if (playingBack)
				Replay.simulateStep(controller, Time.deltaTime);
		}
	}

	static Vector3 pose(int step)
	{
		return new Vector3(step, 0.1f * step * step, 2f * step);
	}

	/// <summary>
	/// The parts of the character that recording, playback and shooting use. The character stays
	/// asleep, as a prefab before it wakes, so neither input nor its motor moves it.
	/// </summary>
	static FPSInputController makeCharacter(out GameObject aim)
	{
		GameObject character = new GameObject("Character");
		character.SetActive(false);
		character.AddComponent<CharacterMotor>();
		FPSInputController controller = character.AddComponent<FPSInputController>();
		controller.cameraRoot = new GameObject("CameraRoot");
		controller.cameraRoot.transform.parent = character.transform;

		GameObject viewObject = new GameObject("CharacterView");
		viewObject.SetActive(false);
		CharacterView view = viewObject.AddComponent<CharacterView>();
		GameObject hand = new GameObject("Hand");
		hand.transform.parent = viewObject.transform;
		view.hands = new GameObject[] { hand };
		view.handAnimations = new Animation[] { hand.AddComponent<Animation>() };
		view.handOriginalPositions = new Vector3[] { Vector3.zero };
		view.middleShootLine = new GameObject("MiddleShootLine");
		view.attractorShootLine = view.middleShootLine;
		view.playerCamera = new GameObject("PlayerCamera");
		aim = view.playerCamera;
		controller.characterView = view;

		// A fireball template out of play, as a prefab is; its copies only hold their shot.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject fireball = new GameObject("Projectile");
		fireball.transform.parent = prefabs.transform;
		fireball.AddComponent<SphereCollider>();
		fireball.AddComponent<Projectile>().enabled = false;
		controller.projectile = fireball;
		return controller;
	}

	[Fact]
	public void RecordedRunPlaysBackItsPosesAndItsFireballOnceAtItsTime()
	{
		Engine.Reset();
		Engine.frameDeltaTime = 0.02f; // one fixed step per frame
		Application.persistentDataPath = Directory.CreateTempSubdirectory("replay").FullName;
		GameSettings.settings = new Settings();
		Accounts.current = Accounts.useAccount("Marty", "alt_id_replay");
		AudioManager audioManager = new GameObject("AudioManager").AddComponent<AudioManager>();
		audioManager.enabled = false; // no mixer to drive here
		audioManager._sounds2D.fireball = new AudioManager.Sound[] { new AudioManager.Sound() };
		Game.transientLevelContainer = new GameObject("TransientLevelContainer");
		GameObject aim;
		FPSInputController controller = makeCharacter(out aim);
		Run run = new GameObject("Run").AddComponent<Run>();
		run.controller = controller;

		Engine.Frame(12);
		Projectile[] shots = Object.FindObjectsOfType<Projectile>();
		Assert.Single(shots);
		Vector3 recordedVelocity = shots[0].velocity;

		// The player now looks elsewhere; the replayed shot must still fly as recorded.
		aim.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		controller.transform.position = new Vector3(100f, 100f, 100f);
		run.playingBack = true;
		Replay.playFromStart();
		Assert.True(Replay.playing);

		for (int step = 1; step <= 9; step++)
		{
			Engine.Frame();
			Assert.True(Vector3.Distance(pose(step), controller.transform.position) < 1e-3f);
			Assert.InRange(controller.transform.rotation.eulerAngles.y, 10f * step - 0.01f, 10f * step + 0.01f);
			Assert.InRange(controller.rotationY, step - 0.001f, step + 0.001f);
			Assert.False(Replay.eventHandlingAllowed());
			// The recorded shot is cleared by the restart; the replayed one comes at step 5.
			Assert.Equal(step < 5 ? 0 : 1, Object.FindObjectsOfType<Projectile>().Length);
		}
		Assert.Equal(recordedVelocity, Object.FindObjectsOfType<Projectile>()[0].velocity);

		Engine.Frame(3);
		Assert.False(Replay.playing);
		Assert.True(Replay.eventHandlingAllowed());
		Assert.Single(Object.FindObjectsOfType<Projectile>());
	}
}
