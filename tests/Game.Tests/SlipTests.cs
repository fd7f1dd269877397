using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SlipTests
{
    /// <summary>
    /// Draws and updates a menu screen the way MainMenu does.
    /// </summary>
    class MenuHost : MonoBehaviour
    {
        public static Action<MonoBehaviour> update;
        public static Action draw;

        void Update()
        {
            GameCursor.performUpdate();
            update(this);
        }

        void OnGUI()
        {
            RallerixUI.recalculateMatrices();
            RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
            draw();
            RallerixUI.unstashMatrix();
        }
    }

    static void startMenu(Action<MonoBehaviour> update, Action draw)
    {
        TestGame.start();
        Game.commonInit();
        Game.inFocus = true;
        MenuHost.update = update;
        MenuHost.draw = draw;
        new GameObject("menu").AddComponent<MenuHost>();
        Engine.Frame();
    }

    [Fact]
    public void DecalIsCroppedToTheQuadItLandsOn()
    {
        Engine.Reset();
        GameObject quad = new GameObject("quad");
        Mesh mesh = new Mesh();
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
        Vector3[] world = Array.ConvertAll(decalMesh.vertices, v => decal.transform.TransformPoint(v));
        Assert.NotEmpty(world);
        float area = 0;
        for (int i = 0; i < decalMesh.triangles.Length; i += 3)
        {
            Vector3 a = world[decalMesh.triangles[i]], b = world[decalMesh.triangles[i + 1]], c = world[decalMesh.triangles[i + 2]];
            area += Mathf.Abs((b.x - a.x) * (c.z - a.z) - (b.z - a.z) * (c.x - a.x)) / 2;
        }
        foreach (Vector3 v in world)
        {
            Assert.InRange(v.x, 0.5f - 1e-4f, 1 + 1e-4f);
            Assert.InRange(v.z, -1 - 1e-4f, 1 + 1e-4f);
        }
        // The overlap of the decal and the quad: x 0.5..1, z -1..1.
        Assert.Equal(1f, area, 3);
    }

    [Fact]
    public void FullGameSpeedrunStartsOnceEveryZoneIsFinished()
    {
        bool speedrunLoaded = false;
        startMenu(SpeedrunSelector.update, SpeedrunSelector.draw);
        SceneManager.RegisterScene("Speedrun", () => speedrunLoaded = true);
        foreach (int[] zone in LevelSelector.levelMapping)
            foreach (int level in zone)
                Accounts.current.levels[level].finished = true;
        Speedrun.settings.fullGame = true;
        SpeedrunSelector.active = true;
        Engine.Frame();

        TestGame.click("Play");
        for (int i = 0; i < 600 && !speedrunLoaded; i++)
            Engine.Frame();

        Assert.True(speedrunLoaded);
        Assert.True(Speedrun.settings.fullGame);
    }

    [Fact]
    public void MapConfirmOnTheLastFloorDoesNotThrow()
    {
        TestGame.start();
        Accounts.current = Accounts.useAccount("Marty", "alt_id_8");
        LevelSelector selector = new GameObject("selector").AddComponent<LevelSelector>();
        setField(selector, "zone", 8);
        setField(selector, "selectedSlot", LevelSelector.SLOT_ELEVATOR);

        typeof(LevelSelector).GetMethod("playSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, null);

        // There is no floor below: the elevator shakes as locked.
        Assert.NotEqual(-1f, (float)typeof(LevelSelector).GetField("tryLockedTimestamp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(selector));
    }

    static void setField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    [Fact]
    public void DeleteSaveResetsTheProfile()
    {
        startMenu(behaviour => Options.update(), Options.draw);
        Accounts.current.levels[61].finished = true;
        Accounts.current.skullsNormal = 5;
        Accounts.flushGameData();
        Options.active = true;
        Engine.Frame();

        TestGame.click("Delete Save");
        TestGame.click("Yes");

        Assert.False(Accounts.current.levels[61].finished);
        Assert.Equal(0, Accounts.current.skullsNormal);
        Accounts.current = null;
        Game.commonInit();
        Assert.False(Accounts.current.levels[61].finished);
    }
}
