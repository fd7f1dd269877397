/*
 * Moves a fired projectile with its own integrator instead of rigidbody physics. Each fixed step
 * adds gravity, averages the old and new velocity, softens vertical speed above a cap, moves the
 * transform, and appends the position to a Path that a ProjectileTrail reads. After the move, a
 * sphere cast along the predicted next step reports hits to CollisionRule. A separate view copy is
 * interpolated between fixed steps in Update for drawing. kill spawns decals and an explosion,
 * winds down the trail and particles, then destroys the object.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	/// <summary>
	/// Above this vertical speed, transformVelocity compresses movement logarithmically.
	/// </summary>
	private const float MAX_FALL_SPEED = 20.0f;

	public Material trailMaterial;
	private GameObject trail;
	public GameObject trailParticlesPrefab;
	private GameObject trailParticles;
	private bool initialTrailParticleSpawned = false;
	public GameObject explosion;
	public Material decalMaterial;
	public Material decalMaterialGlow;
	public GameObject owner;
	public Vector3 velocity;
    private SphereCollider sphereCollider;
    public float startTime;
	/// <summary>
	/// Start hands this same Path to the trail, so every point added here shows up in the trail
	/// mesh.
	/// </summary>
	public Path path = new Path();
	public float excludeBounceTimestamp = -1;
	public int markForKill = 0;
	/// <summary>
	/// While set, FixedUpdate zeroes the velocity each step. The projectile stays in place but
	/// still records path points and runs casts.
	/// </summary>
	public GameObject dartParent = null;
	public float immunity = 0;
	public GameObject excludeBounce = null;
	public Vector3 markForKillPosition;
	public Vector3 markForKillNormal;
    private GameObject view;
    private MeshRenderer meshRenderer;
    private TransformInterpolation viewInterpolation = new TransformInterpolation();
    /// <summary>
    /// Scales the length of each step. With a fixed timestep of 0.02 and a value of 1, each step
    /// covers 0.04 seconds.
    /// </summary>
    public float updateModifier = 1f;
    public float initialTrailParticleSpawnTime = 0.045f;

    private void Awake()
    {
        startTime = Time.fixedTime;
        sphereCollider = GetComponent<SphereCollider>();
        // The view is a hidden visual copy placed under this object's parent, not under this
        // object. That is why OnDestroy must destroy it explicitly.
        view = TransformInterpolation.duplicateGameObjectViewHierarchy(transform, transform.parent, overrideVisible : true, visible : false);
        view.SetActive(false);
    }

	// Use this for initialization
	void Start ()
    {
		trail = new GameObject();
        trail.transform.parent = Game.transientLevelContainer.transform;
		ProjectileTrail projectileTrail = trail.AddComponent<ProjectileTrail>();
		projectileTrail.material = trailMaterial;
        projectileTrail.path = path;

        // Seeds the interpolation from the current transform before any FixedUpdate adds samples.
        TransformInterpolation.initTo(viewInterpolation, transform);
    }

    private void OnDestroy()
    {
        Destroy(view);
    }

    /// <summary>
    /// Returns false without writing once all 4096 slots are used. FixedUpdate kills the projectile
    /// on that result.
    /// </summary>
    public bool addPathPoint(float time, Vector3 position, bool split = false)
    {
        if(path.count >= path.points.Length)
        {
            Debug.Log("NOTE(Bratenex): Too many positions tracked... This should have been destoryed long ago! Killing the projectile");
            return false;
        }
        path.points[path.count].timeStamp = time;
        path.points[path.count].position = position;
        path.points[path.count].split = split;
        ++path.count;
        // On a split, the current emitter stops emitting and a fresh one starts at the split
        // point, so the particles break where the trail breaks.
        if(split && trailParticles != null && initialTrailParticleSpawned)
        {
            ParticleSystem.EmissionModule emission = trailParticles.GetComponent<ParticleSystem>().emission;
            emission.enabled = false;
            trailParticles = Instantiate(trailParticlesPrefab, position, Quaternion.identity);
            trailParticles.transform.parent = Game.transientLevelContainer.transform;
        }
        return true;
    }

    static float updateRate(float baseRate)
    {
        // Each update advances two fixed timesteps' worth of time, for example 0.02 × 2 × 1 = 0.04
        // seconds.
        return Time.fixedDeltaTime * 2 * baseRate;
    }

    static Vector3 nextUpdateVelocity(Vector3 current, float baseRate)
    {
        // Gravity gets a further factor of 2 × 0.9. With gravity (0, -9.81, 0) and a step of 0.04,
        // vy drops by about 0.706 per update.
        return current + Physics.gravity * 2 * updateRate(baseRate) * 0.9f;
    }

    private Vector3 transformVelocity(Vector3 velocity)
    {
        Vector3 transformedVelocity = velocity;
        float transformedVelocityAbsY = Mathf.Abs(transformedVelocity.y);
        if(transformedVelocityAbsY > MAX_FALL_SPEED)
        {
            // Because log(1) is 0, the curve joins smoothly at the cap. Example: vy = -30 gives
            // -(ln 11 × 2.5 + 20) ≈ -26.0. Only the displacement is softened; the stored velocity
            // keeps growing.
            transformedVelocity.y = Mathf.Sign(transformedVelocity.y) * (Mathf.Log(transformedVelocityAbsY - MAX_FALL_SPEED + 1) * 2.5f + MAX_FALL_SPEED);
        }
        return transformedVelocity;
    }

    private void simulateCollisionInNextStep()
    {
        // Repeats the integration from FixedUpdate so the cast follows the path the next step will
        // take, and a hit is reported before the projectile moves through it.
        Vector3 nextUpdateVel = nextUpdateVelocity(velocity, updateModifier);
        Vector3 avgThisFrameVel = (velocity + nextUpdateVel) * 0.5f;
        Vector3 transVel = transformVelocity(avgThisFrameVel);
        castCollisions("ProjectileSpehereCastUpdate", transform.position, transVel.normalized, transVel.magnitude * updateRate(updateModifier));
    }

    void FixedUpdate()
    {
        float tAlive = Time.fixedTime - startTime;

        Vector3 nextUpdateVel = nextUpdateVelocity(velocity, updateModifier);
        Vector3 avgThisFrameVel = (velocity + nextUpdateVel) * 0.5f;

        // The velocity is advanced before the cast below, so simulateCollisionInNextStep predicts
        // the following step rather than the one just taken.
        velocity = nextUpdateVel;
        if(dartParent)
        {
            velocity = Vector3.zero;
            avgThisFrameVel = Vector3.zero;
        }
        Vector3 transfVel = transformVelocity(avgThisFrameVel);
        transform.position += transfVel * updateRate(updateModifier);

        if (!addPathPoint(Time.fixedTime, transform.position))
            kill();

        simulateCollisionInNextStep();
        // The first particle emitter appears once, after 0.045 seconds of fixed time.
        if(!initialTrailParticleSpawned && tAlive > initialTrailParticleSpawnTime)
        {
            trailParticles = Instantiate(trailParticlesPrefab, transform.position, Quaternion.identity);
            trailParticles.transform.parent = Game.transientLevelContainer.transform;
            initialTrailParticleSpawned = true;
        }

        // Records the position after the move as the newest sample for interpolation in Update.
        TransformInterpolation.addFixedUpdate(viewInterpolation, transform);
    }

    private void Update()
    {
        view.transform.position = TransformInterpolation.interpolatePosition(viewInterpolation);
		// Billboards the view toward the main camera.
		view.transform.LookAt(Camera.main.transform.position);

        if(trailParticles)
        {
            trailParticles.transform.position = view.transform.position;
        }

        float tAlive = Time.time - startTime;
        // Keeps the view hidden for its first 0.02 seconds.
        bool vis = tAlive > 0.02f;
        view.SetActive(vis);
    }

    /// <summary>
    /// One buffer shared by every projectile. Each cast stores at most 1000 hits here, and the
    /// second cast overwrites it only after the first cast's hits have been handled.
    /// </summary>
    private static RaycastHit[] sharedHits = new RaycastHit[1000];

    void checkHit(string DEBUG_ORIGIN, RaycastHit hit, bool essential)
    {
        float tAlive = Time.fixedTime - startTime;
        // do not react to collision with itself, or with the thing that shot this projectile right after the shot.
        if (hit.collider.gameObject == gameObject ||
            hit.collider.gameObject == owner && tAlive < 0.15f)
        {
            return;
        }

        // A sphere cast reports a collider that overlaps at the start with a zero point and zero
        // distance. That gives no usable contact, so the hit is not reported.
        bool zero = hit.point == Vector3.zero && hit.distance == 0;
        if (!zero)
        {
            CollisionRule.reportCollision(DEBUG_ORIGIN, gameObject, hit.collider.gameObject, hit.point, hit.normal, essential, CollisionRule.TYPE_COLLISION);
        }
    }

    private void castCollisions(string DEBUG_ORIGIN, Vector3 origin, Vector3 direction, float distance)
    {
        // The full-radius cast reports hits as non-essential. If it finds anything, a second cast
        // at 45% of the radius (for example 0.225 for a radius of 0.5) reports the hits it finds
        // as essential.
        int hits = Physics.SphereCastNonAlloc(origin, sphereCollider.radius, direction, sharedHits, distance);
        for (int i = 0; i < hits; ++i)
        {
            checkHit(DEBUG_ORIGIN + "Sphere", sharedHits[i], false);
        }
        if(hits != 0)
        {
            int hitsSecond = Physics.SphereCastNonAlloc(origin, sphereCollider.radius * 0.45f, direction, sharedHits, distance);
            for (int i = 0; i < hitsSecond; ++i)
            {
                checkHit(DEBUG_ORIGIN + "SphereSmaller", sharedHits[i], true);
            }
        }
    }

	public static Projectile shoot(GameObject owner, GameObject projectilePrefab, Vector3 projectileOrigin, Vector3 playerPosition, Vector3 velocity)
	{
		// Instantiate runs Awake at once, so sphereCollider is already set for the casts below.
		GameObject projectileObject = Instantiate( projectilePrefab, projectileOrigin, Quaternion.identity);
        projectileObject.transform.parent = Game.transientLevelContainer.transform;
		Projectile projectile = projectileObject.GetComponent<Projectile>();
		projectile.owner = owner;
		projectile.velocity = velocity;

        {
            Vector3 originToPlayer = projectileOrigin - playerPosition;
            // Sweeps from the player's position to the muzzle, so anything between the shooter and
            // the spawn point is reported.
            projectile.castCollisions("ProjectileSpehereCastInitialShoot", playerPosition, originToPlayer.normalized, originToPlayer.magnitude);
        }

        projectile.simulateCollisionInNextStep();

        return projectile;
        
    }

    public void kill(Vector3? location = null, Vector3? normal = null)
    {
        if (location != null)
        {
            // Records the final point using Time.time rather than fixedTime.
            addPathPoint(Time.time, (Vector3)location);
            transform.position = (Vector3)location;
        }

        if(location != null && normal != null)
        {
            if(decalMaterial)
            {
                GameObject decal = GeometryDecal.spawnDecal((Vector3)(location), Quaternion.LookRotation((Vector3)normal), Vector3.one, decalMaterial, Game.transientLevelContainer.transform);
                DelayedDestroy delayedDestroyDecal = decal.AddComponent<DelayedDestroy>();
                // Impact decals last 1 second during a replay and 100 seconds otherwise.
                delayedDestroyDecal.lifetime = Replay.playing ? 1 : 100;
            }

            if(decalMaterialGlow)
            {
                // The glow decal is rotated randomly about the surface normal and scaled to 0.65.
                GameObject decal = GeometryDecal.spawnDecal((Vector3)(location), Quaternion.LookRotation((Vector3)normal) * Quaternion.Euler(0, 0, UnityEngine.Random.value * 360), Vector3.one * 0.65f, decalMaterialGlow, Game.transientLevelContainer.transform);
                DelayedDestroy delayedDestroyDecal = decal.AddComponent<DelayedDestroy>();
                delayedDestroyDecal.lifetime = 1.0f;
                delayedDestroyDecal.fadeOut = 0.7f;
            }
        }
        
        if (explosion && location != null)
        {
            GameObject ex      = Instantiate(explosion, (Vector3)(location), Quaternion.identity);
            ex.transform.parent = Game.transientLevelContainer.transform;
            DelayedDestroy dd  = ex.AddComponent<DelayedDestroy>();
            dd.lifetime        = 1.5f;
        }

        
        if (trail)
        {
            // The trail is only marked as dead here. It fades and then destroys itself.
            trail.GetComponent<ProjectileTrail>().kill();
        }

        if(trailParticles)
        {
            ParticleSystem.EmissionModule emission = trailParticles.GetComponent<ParticleSystem>().emission;
            // Stops emitting but leaves the particles already spawned in place.
            emission.enabled = false;
        }
        Destroy(gameObject);
    }

    public void RestartLevelCallback()
    {
        // Passes no location, so a restart removes the projectile without decals or an explosion.
        kill();
    }
}
