using UnityEngine;

/// <summary>
/// Marks moving spikes, so a death on them is counted apart from static spikes.
/// </summary>
public class SpikesAnimated : MonoBehaviour {
}
