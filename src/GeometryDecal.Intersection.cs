using UnityEngine;

public partial class GeometryDecal {

    /// <summary>
    /// Crossing of the segments a0→a1 and b0→b1 seen from above (on the XZ plane), ends included.
    /// The hit lies on a0→a1 and keeps that edge's y at the crossing. Parallel segments never hit.
    /// </summary>
    static bool LineIntersectionIgnoreY(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1, out Vector3 hit){
        float ax = a1.x - a0.x;
        float az = a1.z - a0.z;
        float bx = b1.x - b0.x;
        float bz = b1.z - b0.z;
        float denominator = ax * bz - az * bx;
        hit = Vector3.zero;
        if(denominator == 0.0f){
            return false;
        }
        float dx = b0.x - a0.x;
        float dz = b0.z - a0.z;
        float t = (dx * bz - dz * bx) / denominator; // along a0→a1
        float u = (dx * az - dz * ax) / denominator; // along b0→b1
        if(t < 0.0f || t > 1.0f || u < 0.0f || u > 1.0f){
            return false;
        }
        hit = a0 + (a1 - a0) * t;
        return true;
    }
}
