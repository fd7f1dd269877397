using UnityEngine;

/// <summary>
/// The level's hidden collectible: a beer in most levels, a bacon strip in the levels that hold one.
/// </summary>
public class Taunt : MonoBehaviour {
	/// <summary>
	/// 0 is a beer, which the player drinks when picking it up.
	/// </summary>
	public int type;

	/// <summary>
	/// Bacon strips are hidden in the beer-unlocked level of each of the first eight floors and in
	/// the hostile level, 149.
	/// </summary>
	public static bool isBacon(int level) {
		for (int floor = 0; floor < 8; floor++) {
			if (LevelSelector.levelMapping[floor][LevelSelector.SLOT_TAUNT] == level) {
				return true;
			}
		}
		return level == 149;
	}
}
