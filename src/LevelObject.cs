/*
 * A placed object's record: its names plus position, rotation and scale values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public struct LevelObject {
	public string originalName;
	public string instance;
    public Vector3 position;
	public Quaternion rotation;
	public Vector3 scale;
}
