using UnityEngine;

/// <summary>
/// The ghostly overlay on the weapon camera while the player is split from their ghost; intensity
/// runs from 0 (off) to 1 (full).
/// </summary>
public class GhostOverlayEffect : MonoBehaviour {
	public float intensity;
}
