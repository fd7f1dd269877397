/*
 * Attaches a 3D audio source to its object and plays a random named clip through it after a delay,
 * optionally dimming the music when the clip starts. setActive acts as a counted switch that
 * changes state only once enough triggers arrive, unless forced. RestartLevelCallback resets the
 * count and reapplies startActive.
 */
using UnityEngine;

public class Sound3D : MonoBehaviour
{
    public string clipName = string.Empty;
    public bool loop;
    public float minDistance = 1f;
    public float maxDistance = 5f;
    
    public bool startActive;
    public bool stopWhenMovingObjectStops = true;
    public float delay;
    public float dimMusicTime;

    public int triggersRequired = -1;

    private AudioSource source;
    private int triggers = 0;

    private float activated = 0;

    void Awake()
    {

        // Created in Awake so the source exists before the restart in Start calls stop on it.
        source = AudioManager.create3DSource(gameObject, loop, maxDistance, minDistance);
    }

    // Start is called before the first frame update
    void Start()
    {
        RestartLevelCallback();
    }

    // Update is called once per frame
    void Update()
    {
        // Checking isPlaying keeps a pending request from restarting a clip that is still
        // sounding.
        if(activated >= 0 && !source.isPlaying) {
            float timeDiff = Time.time - activated;
            if(timeDiff >= delay) {
                var sounds = AudioManager.get3DSoundsByName(clipName);
                if (sounds.Length == 0)
                {
                    Debug.Log("THERE ARE NO SOUNDS WITH CLIP NAME " + clipName);
                    return;
                }
                AudioManager.playRandom3DSound(source, sounds);
                if (dimMusicTime > 0) {
                    AudioManager.dimMusicTemporarily(dimMusicTime);
                }
                activated = -1;
            }
        }
    }

    private void play() {
        activated = Time.time;
    }

    private void stop() {
        source.Stop();
        activated = -1;
    }

    public void setActive(bool activateState, bool force = false) {
        // The active state is read from isPlaying, so a second activation during the delay is not
        // ignored and restarts the delay timer. With loop off, a finished clip reads as inactive.
        if(activateState == source.isPlaying) return;
        
        if(force || triggersRequired == -1 || ++triggers >= triggersRequired) {
            if(activateState) {
                play();
            } else {
                stop();
            }
        }
    }

    public void RestartLevelCallback() {
        triggers = 0;
        stop();
        setActive(startActive, true);
    }
}
