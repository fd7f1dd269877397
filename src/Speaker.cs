using UnityEngine;

/// <summary>
/// A loudspeaker bounce plate. While the plate blinks after a bounce, JumpPlateBlink sets
/// blinkValue from 0 up to 1 and back to 0.
/// </summary>
public class Speaker : MonoBehaviour {
	public float blinkValue;
}
