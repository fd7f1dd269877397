using UnityEngine;
using Xunit;
using State = GameManager.GameplayState;

[Collection("Game")]
public class ReplayTests
{
	[Fact]
	public void WatchReplayPlaysTheRunFromItsStartEachTimeAndItsShotCountsOnce()
	{
		GameManager manager = LevelPlayTests.play();
		Vector3 spawn = manager.transform.position;
		Engine.Frame(10);
		ScriptedInput.Click(LevelPlayTests.middle); // a fireball on the way down
		Engine.Frame(80); // finished; the win screen has faded in and replayed the run
		Assert.Equal(State.FINISH_LEVEL, manager.gameplayState);
		Vector3 end = manager.transform.position;
		Assert.True(end.y < spawn.y - 1f);
		Assert.Equal(1, Accounts.current.fireballsShotCount);

		for (int watch = 0; watch < 2; watch++)
		{
			TestGame.click("Watch Replay", 3);
			Assert.True(Replay.playing);
			Assert.True(Vector3.Distance(spawn, manager.transform.position) < 0.5f);
			Engine.Frame(12); // the shot comes again at its time
			Assert.Single(Object.FindObjectsOfType<Projectile>());
			Engine.Frame(40);
			Assert.False(Replay.playing);
			Assert.True(Vector3.Distance(end, manager.transform.position) < 0.5f);
			TestGame.click("Back", 30); // the cursor comes to rest on the finish screen's buttons
		}
		Assert.Equal(1, Accounts.current.fireballsShotCount);
	}
}
