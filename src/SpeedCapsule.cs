using UnityEngine;

/// <summary>
/// Marks a speed capsule: touching it or shooting it speeds the player up and hides it.
/// </summary>
public class SpeedCapsule : MonoBehaviour {
}
