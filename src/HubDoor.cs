/*
 * Holds a level index for a hub door, -1 unless set.
 */
using UnityEngine;


public class HubDoor : MonoBehaviour
{
	public int levelIndex = -1;
}
