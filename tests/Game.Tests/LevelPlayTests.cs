using UnityEngine;
using Xunit;
using State = GameManager.GameplayState;

[Collection("Game")]
public class LevelPlayTests
{
	// Starts the scene (Game: on the save's last level, 61 when there is none) and clicks run.
	internal static GameManager play(string save = null, bool run = true, string scene = "Game")
	{
		TestGame.start(save);
		ScriptedInput.MoveMouse(middle); // rests there before the level, so clicks there do not turn the view
		TestGame.scene(scene);
		GameManager manager = Object.FindObjectsOfType<GameManager>()[0];
		if (run)
			clickRun();
		return manager;
	}

	// The middle of the screen: on the aim screen's run button; in the run, a fireball.
	internal static readonly Vector2 middle = new Vector2(960f, 540f);

	internal static void clickRun()
	{
		Assert.True(GUIRecord.items.Find(item => item.texture == "run").rect.Contains(middle));
		ScriptedInput.Click(middle);
		Engine.Frame(2);
	}

	// From the aim screen: a quarter turn left and a little down to the power-up beside the fall, run (the
	// button is still under the cursor) and shoot it: the fireball brings its gravity power.
	internal static void shootThePowerup(GameManager manager)
	{
		Vector2 atPowerup = new Vector2(503f, 590f);
		ScriptedInput.MoveMouse(atPowerup);
		Engine.Frame(2);
		ScriptedInput.Click(atPowerup);
		Engine.Frame(2);
		ScriptedInput.Click(atPowerup);
		Engine.Frame(10);
		Assert.Equal(PowerupType.GRAVITY, manager.GetComponent<FPSInputController>().power);
	}

	// From level 61's aim screen: the gravity power, gravity up while turning round and running over the
	// lava, then down into it.
	internal static void dieInTheLava(GameManager manager)
	{
		shootThePowerup(manager);
		ScriptedInput.Press(KeyCode.Mouse1);
		ScriptedInput.MoveMouse(new Vector2(1417f, 590f));
		ScriptedInput.Press(KeyCode.W);
		Engine.Frame(70);
		ScriptedInput.Release(KeyCode.W);
		ScriptedInput.Release(KeyCode.Mouse1);
		Engine.Frame(170);
		Assert.Equal(State.FAIL_LEVEL, manager.gameplayState);
	}

	static Vector3 spawnPoint()
	{
		return Game.levelData.spawnPointPosition + Game.level.transform.position;
	}

	[Fact]
	public void LevelIsRunFromTheAimScreenIntoTheExitAndTheFinishIsSavedBeforeTheNextLevel()
	{
		GameManager manager = play(null, false);
		string save = Application.persistentDataPath;
		Assert.Equal("Level_61(Clone)", Game.level.name);
		Assert.NotNull(GameObject.Find("EnvironmentContainer").transform.Find("Hell1(Clone)"));
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		Assert.True(TestGame.drawn("Labyrinth"));
		Engine.Frame(30);
		Assert.Equal(spawnPoint(), manager.transform.position); // held at the spawn while aiming

		clickRun();
		Assert.Equal(State.IN_GAME, manager.gameplayState);
		Engine.Frame(40); // falls into the exit below the spawn
		Assert.Equal(State.FINISH_LEVEL, manager.gameplayState);
		LevelData level = Accounts.current.levels[61];
		Assert.True(level.finished);
		Assert.Equal(1, level.timesStarted);
		Assert.InRange(level.score, 1, LevelMetadata.levels[61].uberTime);
		Assert.Equal(2, level.skullWonTier);
		Assert.Equal(1, Accounts.current.skullsUber);
		Assert.True(TestGame.drawn(string.Format("0.{0:000}", level.score)));

		GameObject finishedLevel = Game.level;
		TestGame.click("Next Level", 60);
		Assert.True(finishedLevel == null);
		Assert.NotNull(Game.level);

		play(save, false);
		Assert.Equal(66, Accounts.current.lastLevel); // Next Level went on to level 66
		Assert.Equal(level.score, Accounts.current.levels[61].score);
		Assert.Equal(1, Accounts.current.skullsUber);
	}

	[Fact]
	public void DeathShowsTheDeathScreenAndRestartPutsTheLevelBack()
	{
		GameManager manager = play(null, false);
		FPSInputController controller = manager.GetComponent<FPSInputController>();
		Transform powerup = Game.level.transform.Find("Powerup");
		dieInTheLava(manager);
		Assert.False(powerup.GetComponent<MeshRenderer>().enabled);
		Assert.True(TestGame.drawn("You Died"));
		Assert.Equal(1, Accounts.current.levels[61].timesDied);
		Assert.Equal(Accounts.KILLED_BY_LAVA, Accounts.current.killedBy);
		Assert.Single(Object.FindObjectsOfType<BloodSplatter>());

		Engine.Frame(20); // the cursor has come to rest on the Restart button
		TestGame.click("Restart");
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		Assert.Equal(spawnPoint(), manager.transform.position);
		Assert.Equal(PowerupType.NONE, controller.power);
		Assert.Equal(1, Accounts.current.levels[61].timesReset);
		Assert.True(powerup.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void BeerBesideTheFallIsPickedUpAndTheRunGoesOnIntoTheExit()
	{
		GameManager manager = play();
		ScriptedInput.Press(KeyCode.W); // forward into the beer while falling
		Engine.Frame(20);
		ScriptedInput.Release(KeyCode.W);
		Assert.Equal(State.TAUNT_COLLECTED, manager.gameplayState);
		Assert.True(Accounts.current.levels[61].tauntFound);
		Assert.Equal(1, Accounts.current.taunts);

		Engine.Frame(20); // the cursor has come to rest on the Continue button
		TestGame.click("Continue", 60);
		Assert.Equal(State.FINISH_LEVEL, manager.gameplayState);
		Assert.True(Accounts.current.levels[61].finished);
	}

	[Fact]
	public void EscapeMenuPausesTheRunAndResumeGoesOnWithTheSameRun()
	{
		GameManager manager = play();
		Assert.Equal(State.IN_GAME, manager.gameplayState);
		Engine.Frame(15);
		float time = manager.calculateCurrentLevelTime();

		TestGame.key(KeyCode.Escape);
		Assert.Equal(State.ESCAPE_MENU, manager.gameplayState);
		Assert.Equal(0f, Time.timeScale);
		Engine.Frame(60);
		TestGame.click("Resume", 6);
		Assert.Equal(State.IN_GAME, manager.gameplayState);
		Assert.InRange(manager.calculateCurrentLevelTime(), time + 0.05f, time + 0.15f); // the run's clock goes on
	}

	[Fact]
	public void RetryAfterTheFinishStartsAgainAtTheSpawn()
	{
		GameManager manager = play();
		Engine.Frame(80); // finished, and the win screen has faded in with the run's replay
		Assert.Equal(State.FINISH_LEVEL, manager.gameplayState);

		TestGame.click("Retry");
		Assert.Equal(State.START_LEVEL_AIM, manager.gameplayState);
		Assert.Equal(spawnPoint(), manager.transform.position);
	}
}
