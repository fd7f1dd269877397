using UnityEngine;

/// <summary>
/// Marks a saw, so a death on it is counted as killed by a saw.
/// </summary>
public class Saw : MonoBehaviour {
}
