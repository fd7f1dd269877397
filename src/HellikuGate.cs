/*
 * Holds only a target level number, zero by default, for other code to read.
 */
using UnityEngine;

public class HellikuGate : MonoBehaviour
{
    public int targetLevel = 0;

}
