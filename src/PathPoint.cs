/*
 * One recorded path sample: a position, its timestamp and a split flag.
 */
using UnityEngine;

public struct PathPoint
{
    public Vector3 position;
    public float timeStamp;
    public bool split;
}
