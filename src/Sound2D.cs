/*
 * Plays a random named 2D sound after a delay once activated, and can require several triggers
 * before a state change takes effect. play only records a start time, Update starts the sound once
 * the delay has passed, and stop cancels both a pending start and a playing sound.
 */
using UnityEngine;

public class Sound2D : MonoBehaviour
{
    public string clipName = string.Empty;

    public bool startActive;
    public float delay;

    public int triggersRequired = -1;

    private AudioManager.Sound sound = null;
    private int triggers = 0;

    /// <summary>
    /// The time the pending play was requested; -1 means nothing is pending.
    /// </summary>
    private float activated = 0;

    // Start is called before the first frame update
    void Start()
    {
        RestartLevelCallback();
    }

    // Update is called once per frame
    void Update()
    {
        if(activated >= 0 && sound == null) {
            float timeDiff = Time.time - activated;
            if(timeDiff >= delay) {
                var sounds = AudioManager.get2DSoundsByName(clipName);
                if (sounds.Length == 0)
                {
                    Debug.Log("THERE ARE NO SOUNDS WITH CLIP NAME " + clipName);
                    return;
                }
                sound = AudioManager.playRandom2DSound(sounds, false, 1f);
                activated = -1;
            }
        }
    }

    private void play() {
        activated = Time.time;
    }

    private void stop() {
        if (sound != null) {
            AudioManager.stop2DSound(sound);
            sound = null;
        }
        activated = -1;
    }

    public void setActive(bool activateState, bool force = false) {
        if(activateState == (sound != null)) return;
        
        // With triggersRequired 3, the third non-forced call changes the state. The counter is not
        // reset here, so later calls also pass until a level restart.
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
