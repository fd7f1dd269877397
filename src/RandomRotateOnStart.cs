/*
 * Rotates the object about NormalizedRotateVector by a random whole-degree angle from 0 to 359,
 * both on Start and on every later re-enable.
 */
using UnityEngine;

public class RandomRotateOnStart : MonoBehaviour {

    public Vector3 NormalizedRotateVector = new Vector3(0, 1, 0);
    Transform t;
    bool isInitialized;

    void Start()
    {
        t = transform;
        t.Rotate(NormalizedRotateVector * Random.Range(0, 360));
        isInitialized = true;
    }

    void OnEnable()
    {
        // Rotate is relative to the current orientation, so the random turns add up.
        if (isInitialized)
            t.Rotate(NormalizedRotateVector * Random.Range(0, 360));
    }
}
