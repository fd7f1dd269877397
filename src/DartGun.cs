/*
 * Fires Dart projectiles from the muzzle at a fixed interval while active and while the
 * GameManager is in a play state. setActive and toggle switch it on and off, optionally only after
 * a set number of trigger calls, and RestartLevelCallback restores the starting state. Start finds
 * the GameManager on the object named "Character(Clone)", which must exist by then.
 */
using UnityEngine;

public class DartGun : MonoBehaviour 
{
    private float lastShootTime;
    public GameObject dartObject;

    private Animation gunAnimation;
    private int triggersFired = 0;

    public float delay = 0;
    public float timeBetweenShoots = 1.0f;
    private bool active = true;
    public bool startActiveValue = true;

    public int triggersRequired = -1;

    private AudioSource dartGunFireballAS;
    private AudioSource dartGunSpikesAS;

    private GameManager gameManager;

    void Awake()
    {
        this.gunAnimation = this.GetComponentInChildren<Animation>();
    }

	void Start () 
	{
        var character = GameObject.Find("Character(Clone)");
        this.gameManager = character.GetComponent<GameManager>();

        RestartLevelCallback();

        this.dartGunFireballAS = AudioManager.create3DSource(this.gameObject, false, 15.0f);
        this.dartGunSpikesAS = AudioManager.create3DSource(this.gameObject, false, 8.0f);
        this.dartGunSpikesAS.volume = 0.5f;
    }

    void FixedUpdate()
    {
        if (this.active)
        {
            // Outside these four states, the shot timer is held at now plus delay. The first shot
            // after play resumes comes delay plus timeBetweenShoots later; a delay of 0.5 and an
            // interval of 1 gives 1.5 seconds.
            if (gameManager.gameplayState != GameManager.GameplayState.IN_GAME && gameManager.gameplayState != GameManager.GameplayState.FINISH_LEVEL && gameManager.gameplayState != GameManager.GameplayState.REPLAY && gameManager.gameplayState != GameManager.GameplayState.SPEEDRUN_DONE)
            {
                this.lastShootTime = Time.time + delay;
            }

            if (Time.time - lastShootTime > timeBetweenShoots)
            {
                lastShootTime = Time.time;

                this.gunAnimation.Play("Shoot");

                // The dart spawns 0.7 units ahead of the gun.
                Vector3 pos = this.transform.position + this.transform.forward * 0.7f;

                GameObject dartInstance = GameObject.Instantiate(dartObject, pos, Quaternion.identity);
                dartInstance.transform.parent = Game.transientLevelContainer.transform;
                Dart dart = dartInstance.GetComponent<Dart>();
                float scale = 15.0f;
                // Dart moves twice this velocity per second of physics time.
                dart.velocity = this.transform.forward * scale;

                AudioManager.play3DSound(this.dartGunFireballAS, AudioManager.sounds3D.dartFireball);
                AudioManager.play3DSound(this.dartGunSpikesAS, AudioManager.sounds3D.dartGunSpikes);
            }
        }
        else
        {
            this.lastShootTime = Time.time + delay;
        }
    }

    public void setActive(bool activateState)
    {
        // With triggersRequired at -1, every call applies. Otherwise calls are counted and the
        // state changes only once the count reaches the requirement; with 3, the first two calls
        // are ignored. Short-circuiting means the counter only advances when a requirement is set.
        if (this.triggersRequired == -1 || (++this.triggersFired >= this.triggersRequired))
            active = activateState;

        // The MetalSign animation plays whenever the gun ends up active, even if this call changed
        // nothing.
        if(active)
        {
            MetalSign s = this.GetComponent<MetalSign>();
            if(s)
            {
                MetalSign.playHandAnimation();
            }
        }
    }

    public void toggle()
    {
        // A toggle also counts as a trigger call.
        this.setActive(!this.active);
    }

    public void RestartLevelCallback()
    {
        this.lastShootTime = Time.time + delay;
        this.active = startActiveValue;
        // The trigger count resets, so a restart requires the full number of triggers again.
        this.triggersFired = 0;
    }
}
