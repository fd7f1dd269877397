/*
 * A projectile moved by hand on each physics step. FixedUpdate advances it by velocity, sweeps a
 * sphere along the step, passes hits to CollisionRule.reportCollision, turns it toward the main
 * camera, and drags a trail particle object along. kill runs only once: it leaves an optional
 * decal and explosion at the hit point, stops trail emission, then destroys the dart. A level
 * restart kills it with no location, so no decal or explosion appears.
 */
using UnityEngine;

public class Dart : MonoBehaviour 
{
	public Material trailMaterial;
	public GameObject explosion;
    public Material decalMaterial;
    public GameObject trailParticlesPrefab;
    private GameObject trailParticles;
    private bool initialTrailParticleSpawned;

    private AudioSource dartAudioSource;

    public Vector3 velocity;

    private bool killed;

    public GameObject teleportAttachment;

	void Start () 
	{
        dartAudioSource = AudioManager.create3DSource(this.gameObject, true, 15.0f);
        AudioManager.play3DSound(dartAudioSource, AudioManager.sounds3D.dart);

    }
	
	void FixedUpdate () 
	{
        // Inside FixedUpdate, deltaTime is the fixed step, and the move is twice velocity times
        // the step. A velocity of 15 with a 0.02 step moves 0.6 units.
        float scale = Time.deltaTime * 2;
        Vector3 deltaPos = velocity * scale;
        this.transform.position += deltaPos;

        // The cast starts from the already-moved position and extends one step further along the
        // travel direction.
        RaycastHit[] results = Physics.SphereCastAll(this.transform.position, this.GetComponent<SphereCollider>().radius, deltaPos.normalized, deltaPos.magnitude);
        foreach (RaycastHit hit in results)
        {
            // The dart's own collider is skipped.
            if (hit.collider.gameObject == this.gameObject)
                continue;
            CollisionRule.reportCollision("DartSpehereCast", this.gameObject, hit.collider.gameObject, hit.point, hit.normal);
        }
        
        // Keep the dart facing the camera.
        this.transform.LookAt(Camera.main.transform.position);

        // The trail is spawned once, on the first physics step. Because it sits under the
        // transient container rather than the dart, it is not destroyed along with the dart.
        if (this.trailParticlesPrefab && !initialTrailParticleSpawned)
        {
            this.trailParticles = GameObject.Instantiate(trailParticlesPrefab, this.transform.position, Quaternion.identity);
            trailParticles.transform.parent = Game.transientLevelContainer.transform;
            initialTrailParticleSpawned = true;
        }

        if (this.trailParticles)
        {
            trailParticles.transform.position = this.transform.position;
        }
    }

    public void kill(Vector3? location = null, Vector3? normal = null)
    {
        if (killed)
            return;
        killed = true;

        // A decal needs both location and normal, while the explosion needs only a location.
        if (this.decalMaterial && location != null && normal != null)
        {
            GameObject go = GeometryDecal.spawnDecal((Vector3)location, Quaternion.LookRotation((Vector3)normal), Vector3.one, decalMaterial, Game.transientLevelContainer.transform);
            DelayedDestroy d = go.AddComponent<DelayedDestroy>();
            d.lifetime = 2.0f;
        }

        if (this.explosion && location != null)
        {
            GameObject go = GameObject.Instantiate(explosion, (Vector3)location, Quaternion.identity);
            go.transform.parent = Game.transientLevelContainer.transform;
            DelayedDestroy d = go.AddComponent<DelayedDestroy>();
            d.lifetime = 1.5f;
        }

        // Emission is stopped, but the trail object is not destroyed here.
        if (this.trailParticles)
        {
            var emit = this.trailParticles.GetComponent<ParticleSystem>().emission;
            emit.enabled = false;
        }

        GameObject.Destroy(this.gameObject);
    }

    public void RestartLevelCallback()
    {
        this.kill();
    }
}
