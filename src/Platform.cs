/*
 * A base class that holds the platform's local-to-world matrix from the previous step.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	public Matrix4x4 previousLocalToWorldMatrix;
}
