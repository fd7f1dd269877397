/*
 * Checks several unrelated features: decal cropping, starting a full-game speedrun, the locked
 * elevator on the last floor and deleting the save. The helper writes a profile to disk and starts
 * again from it, so those tests begin from a profile loaded from disk rather than edited in
 * memory.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SlipTests
{
    /// <summary>
    /// A new start in the main menu with a profile that an earlier start saved through the game.
    /// </summary>
    static string startWithSavedProfile(Action<Accounts> profile)
    {
        // The first start creates the save folder that the second start reads the flushed profile
        // back from.
        string save = TestGame.start();
        TestGame.scene("MainMenu");
        Accounts.current.introData = 3;
        profile(Accounts.current);
        // Writes the modified profile to disk before the restart; without this the second start
        // would load the unmodified save.
        Accounts.flushGameData();
        TestGame.start(save);
        TestGame.scene("MainMenu");
        return save;
    }

    [Fact]
    public void DecalIsCroppedToTheQuadItLandsOn()
    {
        // Runs with a bare engine and no scene, because the decal needs only the quad.
        Engine.Reset();
        GameObject quad = new GameObject("quad");
        Mesh mesh = new Mesh();
        // An upward-facing quad from x 0.5 to 3 and z -3 to 3. The box collider matches it, with
        // centre x (0.5 + 3) / 2 = 1.75 and width 3 - 0.5 = 2.5.
        mesh.vertices = new[] { new Vector3(0.5f, 0, -3), new Vector3(0.5f, 0, 3), new Vector3(3, 0, 3), new Vector3(3, 0, -3) };
        mesh.normals = new[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up };
        mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
        quad.AddComponent<MeshFilter>().sharedMesh = mesh;
        BoxCollider box = quad.AddComponent<BoxCollider>();
        box.center = new Vector3(1.75f, 0, 0);
        box.size = new Vector3(2.5f, 0.1f, 6);
        quad.AddComponent<DecalTarget>();

        // A 2x2 decal looking down at the origin; half of it hangs over the quad's edge at x = 0.5.
        GameObject decal = GeometryDecal.spawnDecal(Vector3.zero, Quaternion.Euler(90, 0, 0), new Vector3(2, 2, 2), null, null);

        Mesh decalMesh = decal.GetComponent<MeshFilter>().mesh;
        // The decal's vertices in world space, so they can be compared with the quad's bounds.
        Vector3[] world = Array.ConvertAll(decalMesh.vertices, v => decal.transform.TransformPoint(v));
        Assert.NotEmpty(world);
        float area = 0;
        for (int i = 0; i < decalMesh.triangles.Length; i += 3)
        {
            Vector3 a = world[decalMesh.triangles[i]], b = world[decalMesh.triangles[i + 1]], c = world[decalMesh.triangles[i + 2]];
            // Half the absolute cross product in the xz plane gives each triangle's area whatever
            // its winding.
            area += Mathf.Abs((b.x - a.x) * (c.z - a.z) - (b.z - a.z) * (c.x - a.x)) / 2;
        }
        foreach (Vector3 v in world)
        {
            // Each vertex must lie within the overlap, allowing 1e-4 for rounding.
            Assert.InRange(v.x, 0.5f - 1e-4f, 1 + 1e-4f);
            Assert.InRange(v.z, -1 - 1e-4f, 1 + 1e-4f);
        }
        // The overlap of the decal and the quad: x 0.5..1, z -1..1.
        Assert.Equal(1f, area, 3);
    }

    [Fact]
    public void FullGameSpeedrunStartsOnceEveryZoneIsFinished()
    {
        startWithSavedProfile(account => {
            foreach (int[] zone in LevelSelector.levelMapping)
                foreach (int level in zone)
                    account.levels[level].finished = true;
        });
        TestGame.click("Speedrun", 10);
        // The zone list's next button is clicked once per zone, which ends on the full-game choice
        // asserted below.
        for (int i = 0; i < LevelSelector.levelMapping.Length; i++)
        {
            // The click point is the zone area's corner plus the next button's centre within it.
            ScriptedInput.Click(SpeedrunSelectorPsd.zones_area_rect.min + ListPsd.nextNormal_rect.center);
            Engine.Frame(2);
        }
        TestGame.click("Play", 120);

        Assert.Equal("Speedrun", SceneManager.GetActiveScene().name);
        Assert.True(Speedrun.settings.fullGame);
        Assert.Equal(Speedrun.getFirstLevel(), Game.currentLevel);
    }

    [Fact]
    public void ElevatorOnTheLastFloorShakesAsLocked()
    {
        startWithSavedProfile(account => {
            // The boss slot of zones 0 to 7 is marked won.
            for (int zone = 0; zone < 8; zone++)
                account.levels[LevelSelector.levelMapping[zone][LevelSelector.SLOT_BOSS]].skullWonTier = 1;
        });
        TestGame.click("Single Player", 120);
        // Up once, then eight floors down, each step given 120 frames to finish, reaches the label
        // for floor -9.
        TestGame.key(KeyCode.UpArrow, 30);
        for (int floor = 0; floor < 8; floor++)
            TestGame.key(KeyCode.DownArrow, 120);
        Assert.True(TestGame.drawn("Elevator (Floor -9)"));
        Vector3 camera = Camera.main.transform.position;

        // There is no floor below: the camera nudges forward and the selector stays.
        TestGame.key(KeyCode.Return, 6);
        // Six frames after Return the camera is still nudged forward; after 60 more it is back
        // where it was.
        Assert.NotEqual(camera, Camera.main.transform.position);
        Engine.Frame(60);
        Assert.Equal(camera, Camera.main.transform.position);
        Assert.Equal("LevelSelector", SceneManager.GetActiveScene().name);
        Assert.True(TestGame.drawn("Elevator (Floor -9)"));
    }

    [Fact]
    public void DeleteSaveResetsTheProfile()
    {
        string save = startWithSavedProfile(account => {
            account.levels[61].finished = true;
            account.skullsNormal = 5;
        });
        TestGame.click("Options");

        TestGame.click("Delete Save");
        TestGame.click("Yes");

        // The reset shows at once in memory; the restart below shows it also reached the save on
        // disk.
        Assert.False(Accounts.current.levels[61].finished);
        Assert.Equal(0, Accounts.current.skullsNormal);
        TestGame.start(save);
        TestGame.scene("MainMenu");
        Assert.False(Accounts.current.levels[61].finished);
    }
}
