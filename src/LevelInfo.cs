using UnityEngine;

/// <summary>
/// Sits on a portal's collider in the "LevelInfo" layer and names the level shown while the player
/// stands at or looks at that portal.
/// </summary>
public class LevelInfo : MonoBehaviour {
	public int levelIndex;
}
