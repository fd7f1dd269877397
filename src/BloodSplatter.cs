/*
 * Spawns a blood particle prefab at a point and plays a splash sound. Outside endless mode it also
 * projects one of several blood decals toward the nearest decal-capable surface. Each spawned
 * instance destroys itself once none of its gib particle systems is playing, which happens on the
 * first Update if the array is empty.
 */
using UnityEngine;

public class BloodSplatter : MonoBehaviour
{
	public ParticleSystem[] gibs;

	void Start() {

	}

	void Update() {
		bool allAreDone = true;

		foreach(ParticleSystem gib in gibs) {
			if(gib.isPlaying) {
				allAreDone = false;
				break;
			}
		}

		if (allAreDone) {
			Destroy(gameObject);
		}
	}

	public static void create(Vector3 position) {
		GameObject bloodSplatter = Resources.Load<GameObject>("Props/BloodSplatter");
		GameObject newBloodSplatter = Instantiate(bloodSplatter);
		newBloodSplatter.transform.position = position;

		if(Game.transientLevelContainer != null) {
			newBloodSplatter.transform.parent = Game.transientLevelContainer.transform;
		}

		if(AudioManager.instance != null) {
			AudioManager.playRandom2DSound(AudioManager.sounds2D.bloodSplash);
		}

		// Look for nearby objects to spawn decal on
		position.y -= 1;
		// The search centres one unit below the spawn point with radius 5, and it ignores
		// colliders whose name contains "Char".
		Collider[] nearbyObjects = Physics.OverlapSphere(position, 5);
		// This distant starting point lets the first valid candidate win, and if nothing qualifies
		// the ray still aims toward it.
		Vector3 closestPoint = new Vector3(1000,1000,1000);
		for(int i = 0; i < nearbyObjects.Length; i++) {
			if(nearbyObjects[i].GetComponent<DecalTarget>() != null && !nearbyObjects[i].name.Contains("Char")) {
				Vector3 point = nearbyObjects[i].ClosestPointOnBounds(position);
				// A zero distance means the point lies inside the bounds, and such candidates are
				// skipped.
				if(Vector3.Distance(position, closestPoint) > Vector3.Distance(position, point) && Vector3.Distance(position, point) != 0) {
					closestPoint = point;
				}
			}
		}

		// In endless mode no decal is spawned.
		if(Game.isEndless())
		{
			return;
		}

		// Look for objects in raycast direction to spawn decal on
		int decalNumber = UnityEngine.Random.Range(1,5);
		// With integer arguments Range excludes the upper bound, so one of materials 1 to 4 is
		// chosen, and each decal gets its own instanced copy.
		Material bloodMaterial = Instantiate(Resources.Load<Material>("Decals/BloodSplatter"+decalNumber));
		Ray ray = new Ray(position, closestPoint - position);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			// The decal faces into the surface along the negated hit normal.
			Quaternion rotation = Quaternion.LookRotation(-hit.normal, Random.insideUnitSphere * Random.Range(0,360));
			GameObject decal = GeometryDecal.spawnDecal(hit.point, rotation, Vector3.one * UnityEngine.Random.Range (3.2f, 3.9f), bloodMaterial, Game.transientLevelContainer != null ? Game.transientLevelContainer.transform : null);
		}
	}
}
