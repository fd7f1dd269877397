/*
 * A breakable platform that can be destroyed at once or after a delay, and restored on level
 * restart. destroy is gated by Replay and records a replay event. It then spawns debris effects
 * with sound across the platform's bounds, disables its mesh colliders and hides its mesh. The
 * GameObject itself stays alive, so RestartLevelCallback can bring it back. delayedDestroy
 * disables the colliders immediately and lets Update count down to destroy.
 */
using UnityEngine;

public class CrackedPlatform : MonoBehaviour
{
    /// <summary>
    /// Negative means no countdown is running.
    /// </summary>
    private float killTimer = -1.0f;

	// Use this for initialization
	void Start ()
    {
        RestartLevelCallback();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Only positive timers count down. destroy runs on the frame the timer first drops below
        // zero.
        if(killTimer > 0.0f)
        {
            killTimer -= Time.deltaTime;

            if (killTimer < 0.0f)
            {
                this.destroy();
            }
        }
    }

    private void setColliderEnabled(bool enabled)
    {
        MeshCollider[] colliders = this.gameObject.GetComponents<MeshCollider>();
        foreach (MeshCollider c in colliders)
        {
            c.enabled = enabled;
        }
    }

    public void destroy()
    {
        // When Replay disallows event handling, the platform is left entirely untouched.
        if ( !Replay.eventHandlingAllowed() )
            return;

        // The event is reported before any visual change.
        Replay.reportEvent(ReplayEvent.CRACKED_DESTROY, Replay.safeId(this.gameObject));

        Bounds b = this.GetComponentInChildren<Renderer>().bounds;
        Vector3 size = b.size;
        Vector3 max = b.max;

        int cellSize = 4;
        bool spawnedPixelParticles = false;
        // One debris effect per 4-unit cell, starting half a cell in; a bounds size of 10 gives
        // cells at 2 and 6 only, since 10 is not below 10.
        for (int x = cellSize/2; x < size.x; x += cellSize)
        {
            for (int y = cellSize / 2; y < size.y; y += cellSize)
            {
                for (int z = cellSize / 2; z < size.z; z += cellSize)
                {
                    GameObject prefab = Resources.Load<GameObject>("Props/PlatformDestroyAnimation");
                    GameObject inst = Instantiate(prefab);
                    inst.transform.parent = Game.transientLevelContainer.transform;
                    // Cells are measured back from the bounds maximum, truncated to whole units.
                    // For example, max.x of 10.7 and x of 2 places the effect at 8.
                    Vector3 at = new Vector3((int)max.x - x, (int)max.y - y, (int)max.z - z);
                    inst.transform.position = at;
                    AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.destroyPlatform, at, 25);
                    spawnedPixelParticles = true;
                }
            }
        }

        // Fallback when no cell fits, which happens when any bounds size is 2 or less. A single
        // effect is placed at the bounds centre, with 20 instead of 25 passed to the sound call.
        if(!spawnedPixelParticles)
        {
            GameObject prefab = Resources.Load<GameObject>("Props/PlatformDestroyAnimation");
            GameObject inst = Instantiate(prefab);
            inst.transform.parent = Game.transientLevelContainer.transform;
            Vector3 at = b.center;
            inst.transform.position = at;
            AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.destroyPlatform, at, 20);
        }

        setColliderEnabled(false);
        // Only the first MeshRenderer found in the children is hidden, and the same one is
        // re-shown on restart.
        this.gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;

        MetalSign sign = this.GetComponent<MetalSign>();
        // Platforms that also carry a MetalSign trigger its hand animation when destroyed.
        if(sign)
        {
            MetalSign.playHandAnimation();
        }

        OneLiners.crackedPlatformDestroyed();
    }

    public void delayedDestroy(float delay)
    {
        this.killTimer = delay;
        this.setColliderEnabled(false);
    }

    public void RestartLevelCallback()
    {
        // Also called from Start, so each platform begins solid and visible with no countdown.
        setColliderEnabled(true);
        this.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;
        this.killTimer = -1.0f;
    }
}
