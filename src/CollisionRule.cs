/*
 * Gathers collision and trigger contacts into a shared static buffer of Pair records so they can
 * be processed in one batch, and exposes per-object collision behaviour through public flags.
 * Unity physics callbacks and outside callers such as Dart all go through reportCollision. It
 * records only while collectReports is on and outside a beginProcessing/endProcessing block. The
 * expected order is to report, call beginProcessing, read pairs from 0 to pairCount, then call
 * endProcessing, which empties the buffer. generateCollisionReport formats the current buffer for
 * debugging and flags repeated pairs.
 */
using UnityEngine;

public class CollisionRule : MonoBehaviour 
{
    /// <summary>
    /// Values stored in Pair.type. Solid hits and character-controller hits both use
    /// TYPE_COLLISION.
    /// </summary>
    public const int TYPE_COLLISION = 0;
    public const int TYPE_ENTER = 1;
    public const int TYPE_EXIT = 2;
    public const int TYPE_STAY = 3;

    public bool canKill = false;
    public bool isExit = false;
    public bool isTrigger = true;
    public bool isTeleport = false;
    public bool isCracked = false;
    public bool isSpawnedPlatform = false;
    public bool isProjectilePlatform = false;
    public bool isGhostPlatform = false;
    public bool removesPowerup = false;
    public CollectibleType collectible = CollectibleType.NONE;
    public int exitLocation = -1;

    public bool isBounce = false;
    public float bounceFactor = 1.0f;
    public float bounceFactorProjectile = 1.0f;

    public struct Pair
    {
        public GameObject first;
        public GameObject second;
        public Vector3 normal;
        public Vector3 location;
        public bool essential;
        public int type;
        public string DEBUG;
    }
    /// <summary>
    /// Capacity is fixed at 1000. reportCollision writes at pairCount without a bound check, so at
    /// most 1000 reports may arrive between endProcessing calls.
    /// </summary>
    public static Pair[] pairs = new Pair[1000];
    public static int pairCount = 0;
    private static bool pause = false;
    public static bool collectReports = false;

    void OnTriggerEnter(Collider other)
    {
        // Triggers have no contact point, so the other object's position stands in for the
        // location and the normal is zero.
        reportCollision("OnTriggerEnter", this.gameObject, other.gameObject, other.gameObject.transform.position, Vector3.zero, true, TYPE_ENTER);
    }

    void OnTriggerExit(Collider other)
    {
        reportCollision("OnTriggerExit", this.gameObject, other.gameObject, other.gameObject.transform.position, Vector3.zero, true, TYPE_EXIT);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the first contact point of the collision is recorded.
        ContactPoint contact = collision.contacts[0];
        reportCollision("OnCollisionEnter", this.gameObject, collision.gameObject, contact.point, contact.normal, true, TYPE_COLLISION);
    }

    void OnControllerColliderHit(ControllerColliderHit other)
    {
        reportCollision("OnControllerColliderHit", this.gameObject, other.gameObject, other.point, other.normal, true, TYPE_COLLISION);
    }

    public static void reportCollision(string DEBUG, GameObject source, GameObject other, Vector3 location, Vector3 normal, bool essential = true, int type = TYPE_COLLISION)
    {
        if (!CollisionRule.collectReports)
            return;

        // Self-pairs are dropped.
        if (source == other)
            return;

        // Reports made while a batch is being processed are refused, with a logged error, so the
        // batch cannot grow mid-read.
        if(pause) {
            Debug.LogError("Reporting collisions inside of the begin/endProcessing block.");
            return;
        }

        // Every stored reporter tag gets the "Custom - " prefix.
        pairs[pairCount].DEBUG = "Custom - " + DEBUG;
        pairs[pairCount].first = source;
        pairs[pairCount].second = other;
        pairs[pairCount].normal = normal;
        pairs[pairCount].location = location;
        pairs[pairCount].essential = essential;
        pairs[pairCount].type = type;
        ++pairCount;
    }

    public static void beginProcessing()
    {
        // A second beginProcessing only logs an error and still proceeds.
        if(pause) {
            Debug.LogError("beginProcessing is already in effect, there is inconsitency with collision code.");
        }
        pause = true;
    }

    public static void endProcessing()
    {
        pause = false;
        // Resets the count without clearing the slots, so old GameObject references stay in the
        // array until overwritten.
        pairCount = 0;
    }

    public static string generateCollisionReport()
    {
        if (pairCount == 0)
            return string.Empty;

        string report = "Collision Report (" + pairCount.ToString() + "):\n";


        for(int i = 0; i < pairCount; ++i)
        {
            Pair p = pairs[i];
            // A Unity object converts to false once destroyed, so destroyed participants print as
            // NULL.
            string a = p.first ? p.first.name + " {" + p.first.GetInstanceID() + "}" : "NULL";
            string b = p.second ? p.second.name + " {" + p.second.GetInstanceID() + "}" : "NULL";
            // The format arguments are out of order: index 5 is the reporter and index 6 is the
            // type.
            report += string.Format("{0}. {1} vs. {2} P={3} N={4} T={6} Reporter={5}\n", i, a, b, p.location, p.normal, p.DEBUG, p.type);
        }

        // Pairs match regardless of order. Each entry is listed at most once, on its first later
        // match. For example, (A,B), (B,A), (A,B) gives duplicate lines for entries 0 and 1.
        for(int i = 0; i < pairCount; ++i)
        {
            Pair pair = pairs[i];
            for (int j = i + 1; j < pairCount; ++j)
            {
                Pair o = pairs[j];
                if ((pair.first == o.first && pair.second == o.second) ||
                    (pair.second == o.first && pair.first == o.second))
                {
                    string a = pair.first ? pair.first.name + " {" + pair.first.GetInstanceID() + "}" : "NULL";
                    string b = pair.second ? pair.second.name + " {" + pair.second.GetInstanceID() + "}" : "NULL";
                    report += string.Format("DUPLICATE: {0}. {1} vs. {2} P={3} N={4} T={6} Reporter={5}\n", i, a, b, pair.location, pair.normal, pair.DEBUG, pair.type);
                    break;
                }
            }
        }

        return report;
    }
}
