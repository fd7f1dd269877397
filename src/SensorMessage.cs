using UnityEngine;

/// <summary>
/// A zone that shows a hint message while the player is inside it.
/// </summary>
public class SensorMessage : MonoBehaviour {
	/// <summary>
	/// The message the HUD shows (Hud.sensorMessage) from entering the zone until leaving it.
	/// </summary>
	public int messageId;
}
