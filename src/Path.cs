/*
 * Holds up to 4096 path points and how many are used.
 */
using UnityEngine;

public class Path
{
    public uint count = 0;
    public PathPoint[] points = new PathPoint[4096];
}
