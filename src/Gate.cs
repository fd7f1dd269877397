/*
 * Sets up a 3D audio source on its object when it wakes and starts the portal ambience sound on
 * it.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{
    public AudioSource audioSource;

    void Awake() 
    {
        audioSource = AudioManager.create3DSource(gameObject, true, 15.0f);
        
        AudioManager.play3DSound(audioSource, AudioManager.sounds3D.portalAmbienceLoud);
    }
}
