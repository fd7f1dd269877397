/*
 * Stores a reference from a mine's shell object to its mine.
 */
using UnityEngine;

public class MineShell : MonoBehaviour {
	public GameObject mine;
}
