/*
 * Moves a spiked crusher along z after the character while running and spins its three barrels
 * every frame. Update measures the gap from the crusher's collider bounds to the character and
 * publishes it in the static distanceFromCharacter. The speed grows with that gap and with the
 * character's distance from z = 0. CharacterView.instance must exist by Start.
 */
using UnityEngine;

public class Crusher : MonoBehaviour
{
    Transform upperBarrel;
    Transform midBarrel;
    Transform lowerBarrel;

    float crusherRotationSpeed = 500;

    /// <summary>
    /// Static, so it is shared by every crusher. No crusher moves along z while it is false.
    /// </summary>
    public static bool isPlayerRunning;
    public static float distanceFromCharacter;

    private Collider collider;

    Transform character;

    void Awake()
    {
        upperBarrel = transform.Find("BarrelSpikesRotDown");
        midBarrel = transform.Find("BarrelSpikesRotMid");
        lowerBarrel = transform.Find("BarrelSpikesRotTop");
        collider = GetComponent<Collider>();
    }

	// Use this for initialization
	void Start ()
    {
        character = CharacterView.instance.transform;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 cloestPoint = collider.ClosestPointOnBounds(character.position);
        distanceFromCharacter = Vector3.Distance(cloestPoint, character.position);

        // Mathf.Lerp clamps, so the base speed runs from 4 at z = 0 to 8 at |z| = 600 and beyond.
        // At z = 300 it is 6.
        float baseMovementSpeed = Mathf.Lerp(4, 8, Mathf.Abs(character.position.z) / 600);

        if(isPlayerRunning)
        {
            // Half the gap is added to the base speed. A gap of 10 at z = 300 gives 11 units per
            // second.
            Vector3 move = new Vector3(0, 0, Time.deltaTime * (baseMovementSpeed + distanceFromCharacter / 2));
            // Past 7000 units the crusher jumps to 200 behind the character in world z, and the
            // local move is still applied that same frame.
            if (distanceFromCharacter > 7000)
            {
                Vector3 target = transform.position;
                target.z = character.position.z - 200;
                transform.position = target;
            }
            this.transform.localPosition += move;
        }

        upperBarrel.Rotate(Vector3.up, Time.deltaTime * crusherRotationSpeed);
        // The middle barrel spins the opposite way at the same rate.
        midBarrel.Rotate(Vector3.up * -1, Time.deltaTime * crusherRotationSpeed);
        lowerBarrel.Rotate(Vector3.up, Time.deltaTime * crusherRotationSpeed);
    }
}
