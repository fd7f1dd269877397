using UnityEngine;

/// <summary>
/// Marks ground that counts as a landing even when the character touches it only with its sides on
/// a slope too steep to stand on (CharacterMotor looks for it on the ground it hit).
/// </summary>
public class SteepMarker : MonoBehaviour {
}
