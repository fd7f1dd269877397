/*
 * Reads a binary level description into a Level: the spawn point, named geometry with edge points,
 * tagged instances, spheres that remove environment, and placed objects. Both loaders wrap their
 * source in a BinaryReader and share loadLevelFromStream. That method reads the sections in fixed
 * order, each preceded by an Int32 count, and converts positions from the file's axis order by
 * reading x, z, y and rotating. Every name is a fixed 64-character field.
 */
using System.IO;
using UnityEngine;

public class Tag
{
	public string name = string.Empty;

	public string[] properties = new string[0];
}
public class Instance
{
	public string originalName = string.Empty;

	public string identifier = string.Empty;

	public Tag[] tags = new Tag[0];
}
public class Entity
{
	public string originalName = string.Empty;
}
public class EntityGeometry : Entity
{
	public Vector3[] topEdges = new Vector3[0];
}
public struct Sphere
{
	public Vector3 position;

	public float radius;
}
public class Level
{
	public const float LEVEL_SCALE = 2f;

	public Vector3 spawnPointPosition;

	public Quaternion spawnPointRotation;

	public string name = string.Empty;

	public EntityGeometry[] geometry = new EntityGeometry[0];

	public Instance[] instances = new Instance[0];

	public Sphere[] removeEnvironment = new Sphere[0];

	public LevelObject[] objects = new LevelObject[0];

	private static string readFixedSizeString(BinaryReader binaryReader, int count)
	{
		// Reads a fixed-width field and trims trailing NUL characters, so a 64-character field
		// holding gate followed by zeros becomes gate.
		return new string(binaryReader.ReadChars(count)).TrimEnd(new char[1]);
	}

	public static Level loadLevelFromResource(string resourcePath, float importerFileScale = 1f)
	{
		TextAsset textAsset = Resources.Load<TextAsset>(resourcePath);
		MemoryStream input = new MemoryStream(textAsset.bytes);
		BinaryReader binaryReader = new BinaryReader(input);
		Level result = loadLevelFromStream(binaryReader, importerFileScale, resourcePath);
		binaryReader.Close();
		// The asset is unloaded after parsing, and the Level keeps no reference to its bytes.
		Resources.UnloadAsset(textAsset);
		return result;
	}

	public static Level loadLevelFromFile(string sapPath, float importerFileScale = 1f)
	{
		FileStream fileStream = File.Open(sapPath, FileMode.Open, FileAccess.Read, FileShare.Read);
		BinaryReader binaryReader = new BinaryReader(fileStream);
		Level result = loadLevelFromStream(binaryReader, importerFileScale, sapPath);
		binaryReader.Close();
		fileStream.Close();
		return result;
	}

	private static Level loadLevelFromStream(BinaryReader binaryStream, float importerFileScale, string debugPath)
	{
		Level level = new Level();
		char[] magic = binaryStream.ReadChars(3);
		byte version = binaryStream.ReadByte();
		// A wrong magic or version is only logged, and parsing continues with whatever follows.
		if (new string(magic) != "SAP" || version != 1)
		{
			Debug.LogError(".sap file is not correct! for file: " + debugPath);
		}
		level.spawnPointPosition.x = binaryStream.ReadSingle();
		level.spawnPointPosition.z = binaryStream.ReadSingle();
		level.spawnPointPosition.y = binaryStream.ReadSingle();
		// The two 180° rotations map (x, y, z) to (-x, y, -z). Example: stored values 1, 2, 3 give
		// (1, 3, 2), which doubles to (2, 6, 4) and ends as (-2, 6, -4).
		level.spawnPointPosition = Quaternion.Euler(180f, 0f, 0f) * Quaternion.Euler(0f, 0f, 180f) * (level.spawnPointPosition * LEVEL_SCALE);
		level.spawnPointRotation.x = binaryStream.ReadSingle();
		level.spawnPointRotation.y = binaryStream.ReadSingle();
		level.spawnPointRotation.z = binaryStream.ReadSingle();
		level.spawnPointRotation.w = binaryStream.ReadSingle();
		// The rotation is read in plain x, y, z, w order and then pre-multiplied by the same axis
		// rotation as the position.
		level.spawnPointRotation = Quaternion.Euler(180f, 0f, 0f) * Quaternion.Euler(0f, 0f, 180f) * level.spawnPointRotation;
		int geometryCount = binaryStream.ReadInt32();
		level.geometry = new EntityGeometry[geometryCount];
		for (int i = 0; i < geometryCount; i++)
		{
			EntityGeometry entityGeometry = level.geometry[i] = new EntityGeometry();
			entityGeometry.originalName = readFixedSizeString(binaryStream, 64);
			int edgeCount = binaryStream.ReadInt32();
			entityGeometry.topEdges = new Vector3[edgeCount];
			for (int j = 0; j < edgeCount; j++)
			{
				// Edges are scaled by importerFileScale rather than LEVEL_SCALE.
				entityGeometry.topEdges[j].x = binaryStream.ReadSingle() * importerFileScale;
				entityGeometry.topEdges[j].z = binaryStream.ReadSingle() * importerFileScale;
				entityGeometry.topEdges[j].y = binaryStream.ReadSingle() * importerFileScale;
				// A 90° turn about x followed by 180° about z maps (x, y, z) to (-x, z, y).
				// Combined with the x, z, y read order, stored values a, b, c end as (-a, b, c).
				entityGeometry.topEdges[j] = Quaternion.Euler(0f, 0f, 180f) * Quaternion.Euler(90f, 0f, 0f) * entityGeometry.topEdges[j];
			}
		}
		int instanceCount = binaryStream.ReadInt32();
		level.instances = new Instance[instanceCount];
		for (int k = 0; k < instanceCount; k++)
		{
			Instance instance = level.instances[k] = new Instance();
			instance.originalName = readFixedSizeString(binaryStream, 64);
			instance.identifier = readFixedSizeString(binaryStream, 64);
			int tagCount = binaryStream.ReadInt32();
			instance.tags = new Tag[tagCount];
			for (int l = 0; l < tagCount; l++)
			{
				Tag tag = instance.tags[l] = new Tag();
				tag.name = readFixedSizeString(binaryStream, 64);
				int propertyCount = binaryStream.ReadInt32();
				tag.properties = new string[propertyCount];
				for (int m = 0; m < propertyCount; m++)
				{
					tag.properties[m] = readFixedSizeString(binaryStream, 64);
				}
			}
		}
		int sphereCount = binaryStream.ReadInt32();
		level.removeEnvironment = new Sphere[sphereCount];
		for (int n = 0; n < sphereCount; n++)
		{
			// The stored radius is multiplied by 4 (2 times 2), while the centre gets LEVEL_SCALE
			// and the axis rotation.
			level.removeEnvironment[n].radius = binaryStream.ReadSingle() * 2f * 2f;
			level.removeEnvironment[n].position.x = binaryStream.ReadSingle();
			level.removeEnvironment[n].position.z = binaryStream.ReadSingle();
			level.removeEnvironment[n].position.y = binaryStream.ReadSingle();
			level.removeEnvironment[n].position = Quaternion.Euler(180f, 0f, 0f) * Quaternion.Euler(0f, 0f, 180f) * (level.removeEnvironment[n].position * LEVEL_SCALE);
		}
		int objectCount = binaryStream.ReadInt32();
		level.objects = new LevelObject[objectCount];
		for (int objectIndex = 0; objectIndex < objectCount; objectIndex++)
		{
			level.objects[objectIndex].originalName = readFixedSizeString(binaryStream, 64);
			level.objects[objectIndex].instance = readFixedSizeString(binaryStream, 64);
			level.objects[objectIndex].position.x = binaryStream.ReadSingle();
			level.objects[objectIndex].position.z = binaryStream.ReadSingle();
			level.objects[objectIndex].position.y = binaryStream.ReadSingle();
			level.objects[objectIndex].position = Quaternion.Euler(180f, 0f, 0f) * Quaternion.Euler(0f, 0f, 180f) * level.objects[objectIndex].position;
			level.objects[objectIndex].rotation.x = binaryStream.ReadSingle();
			level.objects[objectIndex].rotation.z = binaryStream.ReadSingle();
			// The rotation is read x, z, then y negated, then w, with no extra axis rotation.
			level.objects[objectIndex].rotation.y = 0f - binaryStream.ReadSingle();
			level.objects[objectIndex].rotation.w = binaryStream.ReadSingle();
			level.objects[objectIndex].rotation = level.objects[objectIndex].rotation;
			// Scale is read in plain x, y, z order, unlike position and rotation.
			level.objects[objectIndex].scale.x = binaryStream.ReadSingle();
			level.objects[objectIndex].scale.y = binaryStream.ReadSingle();
			level.objects[objectIndex].scale.z = binaryStream.ReadSingle();
		}
		return level;
	}
}
