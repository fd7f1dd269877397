/*
 * A component holding one unsigned marker field for the object it is attached to.
 */
using UnityEngine;

public class DecalTarget : MonoBehaviour
{
    public uint collectionAlgorithmMarker;
}
