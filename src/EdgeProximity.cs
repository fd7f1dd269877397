/*
 * A component holding an inspector-set array of edge points. Its Start and Update are empty.
 */
using UnityEngine;

public class EdgeProximity : MonoBehaviour {

    public Vector3[] edges;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
