/*
 * Swaps the wall to an active material and marks its CollisionRule as cracked once the current
 * level's tauntExtended value has its lowest bit set.
 */
using UnityEngine;

public class Helliku : MonoBehaviour {

    /// <summary>
    /// Makes the material swap happen only once, not every frame.
    /// </summary>
    bool lastStateHelliku;
	
	void Start () {

        gameObject.GetComponent<CollisionRule>().isCracked = false;
    }
	
	void Update () {

        if ((Accounts.current.levels[Game.currentLevel].tauntExtended & 1) == 1 && !lastStateHelliku)
        {
            GetComponent<MeshRenderer>().material = Resources.Load<Material>("Levels/Materials/WallHellikuActive");
            gameObject.GetComponent<CollisionRule>().isCracked = true;
            lastStateHelliku = true;

            
        }

    }
}
