using UnityEngine;

/// <summary>
/// One side of a portal pair: whatever enters this portal comes out of destinationPortal, at the
/// same place and heading relative to it.
/// </summary>
public class PortalRenderer : MonoBehaviour {
	public GameObject destinationPortal;
}
