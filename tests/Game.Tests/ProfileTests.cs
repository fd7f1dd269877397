using Steamworks;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ProfileTests
{
    [Fact]
    public void ProfileSavedByFlushComesBackThroughUseAccount()
    {
        TestGame.start();
        Accounts.current = Accounts.useAccount("Marty", "alt_id_42");
        Accounts.current.levels[61].finished = true;
        Accounts.current.levels[61].score = 12345;
        Accounts.current.skullsUber = 3;
        Accounts.current.zonesHardcore[2].timesFinished = 1;
        Accounts.flushGameData();
        Accounts.current = null;

        Accounts loaded = Accounts.useAccount("Marty", "alt_id_42");

        Assert.Equal(LevelMetadata.COUNT, loaded.levels.Count);
        Assert.True(loaded.levels[61].finished);
        Assert.Equal(12345, loaded.levels[61].score);
        Assert.Equal(-1, loaded.levels[62].score);
        Assert.Equal(3, loaded.skullsUber);
        Assert.Equal(1, loaded.zonesHardcore[2].timesFinished);
    }

    [Fact]
    public void UberSkullOfAFinishedLevelReachesSteam()
    {
        TestGame.start();
        SteamStandIn.Reset();
        RallerixSteam.init();
        Accounts.current = Accounts.useAccount(RallerixSteam.playerName, "alt_id_" + RallerixSteam.userId.ToString());
        Accounts.current.levels[61].finished = true;
        Accounts.current.levels[61].skullWonTier = 2;
        Accounts.current.skullsUber = 1;

        RallerixSteam.checkForPreviouslyGainedAchievements();

        bool achieved;
        Assert.True(SteamUserStats.GetAchievement("FirstUber", out achieved));
        Assert.True(achieved);
    }

    [Fact]
    public void RestartReachesActiveObjectsButNotThoseUnderAnInactiveParent()
    {
        Engine.Reset();
        GameObject platform = crackedPlatform(null);
        GameObject hiddenParent = new GameObject("hidden");
        GameObject hiddenPlatform = crackedPlatform(hiddenParent.transform);
        Engine.Frame();
        platform.GetComponent<MeshRenderer>().enabled = false;
        hiddenPlatform.GetComponent<MeshRenderer>().enabled = false;
        hiddenParent.SetActive(false);

        Game.restartLevel(0);

        // As Unity's BroadcastMessage: only active objects hear it, so a platform hidden with its
        // parent keeps its state.
        Assert.True(platform.GetComponent<MeshRenderer>().enabled);
        Assert.False(hiddenPlatform.GetComponent<MeshRenderer>().enabled);
    }

    static GameObject crackedPlatform(Transform parent)
    {
        GameObject platform = new GameObject("cracked");
        platform.transform.parent = parent;
        platform.AddComponent<MeshRenderer>();
        platform.AddComponent<MeshCollider>();
        platform.AddComponent<CrackedPlatform>();
        return platform;
    }
}
