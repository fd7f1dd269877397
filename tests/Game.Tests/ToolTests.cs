/*
 * Runs the game's debug and tool scenes and its level-file readers. It captures what the curve
 * editor writes to the error stream, and counts the platform spawner's copies over time. It also
 * writes binary and text level files to check how they are read and built into meshes.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class ToolTests
{
	static void assertNear(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }

	static GameObject[] copies(string name) { return Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.name == name); }

	[Fact]
	public void CurveEditorLogsItsKeysAsCode()
	{
		TestGame.start();
		// The error stream is swapped only around the scene's two frames and restored before
		// asserting, so later output reaches the real console.
		TextWriter console = Console.Error, log = new StringWriter();
		Console.SetError(log);
		TestGame.scene("CurveEditor", 2);
		Console.SetError(console);

		Assert.Equal("new Keyframe(0f, 0f, 0f, 0f),new Keyframe(0.5f, 0.5f, 0f, 0f),new Keyframe(1f, 1f, 0f, 0f),", log.ToString().Trim());
	}

	[Fact]
	public void PlatformSpawnerReplacesItsCopyOfTheTemplateEveryTwoSeconds()
	{
		TestGame.start();
		// 130 frames at 1/60 s is about 2.2 s, past the first two-second spawn; the next 120
		// frames are one more period.
		TestGame.scene("DEBUGPlatformSpawner", 130);
		GameObject first = Assert.Single(copies("SpawningPlatformPrefab(Clone)"));

		Engine.Frame(120);
		Assert.Single(copies("SpawningPlatformPrefab(Clone)"));
		// Unity's overloaded == reports a destroyed object as null, so this checks that the first
		// copy is gone while one new copy exists.
		Assert.True(first == null);
	}

	[Fact]
	public void PropsSceneLoadsTheGameOnReturn()
	{
		TestGame.start();
		TestGame.scene("PropsDebug");
		Assert.NotNull(Game.transientLevelContainer);
		TestGame.key(KeyCode.Return);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	// Writes .sap fields: a string as a 64-char name, an int as a count, a float as itself.
	static void write(BinaryWriter writer, params object[] values)
	{
		foreach (object value in values) {
			// Each name is a fixed 64-char field padded with '\0'; ints and floats are written as
			// four bytes each.
			if (value is string) writer.Write(((string)value).PadRight(64, '\0').ToCharArray());
			else if (value is int) writer.Write((int)value);
			else writer.Write((float)value);
		}
	}

	[Fact]
	public void LevelFileIsReadWithItsAxesSwapped()
	{
		string path = Directory.CreateTempSubdirectory("sap").FullName + "/Level.sap";
		using (BinaryWriter writer = new BinaryWriter(File.Create(path))) {
			// A header of the three letters and a version byte of 1 comes first; each group of
			// records after the spawn point starts with its int count.
			writer.Write("SAP".ToCharArray());
			writer.Write((byte)1);
			write(writer, 1f, 2f, 3f, 0f, 0f, 0f, 1f); // spawn point: x, z, y and a rotation
			write(writer, 1, "Floor", 1, 1f, 2f, 3f); // geometry with one top edge point
			write(writer, 1, "Saw_01", "saw1", 1, "Sensor", 1, "door"); // an instance with a tag
			write(writer, 1, 1.5f, 1f, 2f, 3f); // remove sphere: radius, x, z, y
			// An object record holds a name, an instance, a position, a four-float rotation and a
			// scale. The same (1, 2, 3) is expected back as (-1, 3, -2) here, (-1, 2, 3) for
			// geometry, and (-2, 6, -4) for the spawn and remove sphere. Each record kind is
			// therefore checked against its own axis handling.
			write(writer, 1, "Mine", "mine1", 1f, 2f, 3f, 0f, 0f, 0f, 1f, 1f, 2f, 3f);
		}

		Level level = Level.loadLevelFromFile(path);

		assertNear(new Vector3(-2, 6, -4), level.spawnPointPosition);
		assertNear(new Vector3(0, 0, -1), level.spawnPointRotation * Vector3.forward);
		Assert.Equal("Floor", level.geometry[0].originalName);
		assertNear(new Vector3(-1, 2, 3), level.geometry[0].topEdges[0]);
		Assert.Equal(new[] { "Saw_01", "saw1", "Sensor" }, new[] { level.instances[0].originalName, level.instances[0].identifier, level.instances[0].tags[0].name });
		Assert.Equal(new[] { "door" }, level.instances[0].tags[0].properties);
		Assert.Equal(6f, level.removeEnvironment[0].radius);
		assertNear(new Vector3(-2, 6, -4), level.removeEnvironment[0].position);
		Assert.Equal(new[] { "Mine", "mine1" }, new[] { level.objects[0].originalName, level.objects[0].instance });
		assertNear(new Vector3(-1, 3, -2), level.objects[0].position);
		assertNear(new Vector3(1, 2, 3), level.objects[0].scale);
	}

	[Fact]
	public void LoadSapBuildsAMeshForEachRecordOfItsFile()
	{
		string folder = TestGame.start();
		// The file goes into the folder start() returned, which is also
		// Application.persistentDataPath, where the scene looks for it.
		File.WriteAllLines(folder + "/test.sap", new[] {
			"Ledge", "1", "0", "2", "1", "", "3", "0", "0", "0", "1", "0", "0", "0", "0", "1",
			"Step", "1", "0", "1", "2", "", "3", "0", "1", "0", "2", "1", "0", "0", "1", "2" });
		TestGame.scene("LoadSap", 1);

		Assert.Single(copies("Step"));
		GameObject ledge = Assert.Single(copies("Ledge"));
		Assert.NotNull(ledge.GetComponent<MeshRenderer>());
		// The Ledge's third vertex is its last three numbers, (0, 0, 1).
		Assert.Equal(new[] { 0, 2, 1 }, ledge.GetComponent<MeshFilter>().mesh.triangles);
		Assert.Equal(new Vector3(0, 0, 1), ledge.GetComponent<MeshFilter>().mesh.vertices[2]);
	}
}
