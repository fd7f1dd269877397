/*
 * Keeps one persistent audio component, reached through a static instance, that owns two music
 * sources for crossfading, a list of short-lived 2D sources and the serialized sound catalogues.
 * Each frame, Update turns the static volume and mute settings, the temporary dim curves and the
 * options-menu flags into linear gains. It converts them to decibels and writes them into exposed
 * mixer parameters. Music moves through STOPPED, PLAYING and IN_TRANSITION: playGameSoundtrack or
 * playMenuSoundtrack start or crossfade a track, and Update advances the playlist and swaps the
 * two sources near the end of each fade. Awake must run before any static member is used, since
 * they all read through instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; every static accessor and helper dereferences it, so calling any of them
    /// before Awake throws.
    /// </summary>
    public static AudioManager instance = null;

    /// <summary>
    /// Bounds for the random pitch set by randomizeSoundPitch; 0.95 to 1.05 lets a sound play up to
    /// five percent lower or higher.
    /// </summary>
    public float lowPitchRange = 0.95f;
    public float highPitchRange = 1.05f;
    /// <summary>
    /// Fractions of a Sound's own volume that are subtracted or added to form its random volume
    /// range, e.g. volume 0.5 with 0.1 and 0.1 gives 0.45 to 0.55.
    /// </summary>
    public float lowVolumeVariabilityPercentage = 0.1f;
    public float highVolumeVariabilityPercentage = 0.1f;

    /// <summary>
    /// Applied to every source made by createDefaultSource, which uses linear rolloff, so a 3D
    /// sound fades to silence at this many units unless an overload sets another distance.
    /// </summary>
    public float defaultSoundMaxDistance = 5f;
    /// <summary>
    /// Seconds used both as the crossfade length when a playlist track ends and as the lead time:
    /// the next track starts once less than this much of the current clip remains.
    /// </summary>
    public float defaultCrossfadeTime = 5.0f;

    /// <summary>
    /// Must expose the parameters MusicVolume, SoundsVolume, UIVolume, VoicesVolume and
    /// VolumeAdjustmentVolume, which Update writes every frame in decibels.
    /// </summary>
    public AudioMixer masterMixer;

    /// <summary>
    /// Evaluated at normalized dim time to give a gain multiplier; a dim ends once normalized time
    /// passes the time of the curve's last key.
    /// </summary>
    public AnimationCurve defaultVolumeDimCurve;
    /// <summary>
    /// Upper cap on music, sounds and voices gain while optionsDimAll is set and the master slider
    /// is not being adjusted.
    /// </summary>
    public float optionsDimVolume = 0.2f;

    /// <summary>
    /// Playlist pool in unlock order; playGameSoundtrack copies a prefix of it, so its length must
    /// cover the largest count requested there.
    /// </summary>
    public Sound[] _musicTracks;
    public static Sound[] musicTracks { get { return instance._musicTracks; } }
    public Sound _menuTrack;
    public static Sound menuTrack { get { return instance._menuTrack; } }

    /// <summary>
    /// Position in selectedMusicTracks of the track playing or fading in; wraps to zero past the
    /// end.
    /// </summary>
    int musicTrackIndex;
    List<Sound> selectedMusicTracks;
    /// <summary>
    /// The two sources swap roles at the end of each crossfade, so neither is tied to one track;
    /// active is the audible one, next is idle or fading in.
    /// </summary>
    AudioSource activeMusicSource;
    AudioSource nextMusicSource;
    /// <summary>
    /// Normalized crossfade progress, advanced by unscaled delta divided by crossfadeTime, so
    /// pausing or slowing game time does not stall a fade.
    /// </summary>
    float timeInTransition;
    float crossfadeTime;

    /// <summary>
    /// Multiplier taken from defaultVolumeDimCurve while musicDimmed is true and 1 otherwise;
    /// musicVolumeDimTimer counts up toward musicVolumeDimTime.
    /// </summary>
    float musicDimVolume;
    bool musicDimmed;
    float musicVolumeDimTime;
    float musicVolumeDimTimer;

    float soundsDimVolume;
    bool soundsDimmed;
    float soundsVolumeDimTime;
    float soundsVolumeDimTimer;

    /// <summary>
    /// Loaded from GameSettings in Awake; the adjusting flags mark which slider is being moved so
    /// Update can isolate that bus.
    /// </summary>
    public static float masterVolume;
    public static bool muteMaster;
    public static bool adjustingMaster;

    public static float musicVolume;
    public static bool muteMusic;
    public static bool adjustingMusic;

    public static float soundsVolume;
    public static bool muteSounds;
    public static bool adjustingSounds;

    public static float voicesVolume;
    public static bool muteVoices;
    public static bool adjustingVoices;

    public static bool optionsDimAll;

    /// <summary>
    /// 2D sources created by the play helpers on this object; Update destroys and removes each one
    /// as soon as it is no longer playing.
    /// </summary>
    List<AudioSource> audioSources;

    /// <summary>
    /// Stops the looped ghostly ambient from being started twice, and lowers music to 90 percent
    /// while set.
    /// </summary>
    bool isPlayingGhostlyAmbientSound;

    /// <summary>
    /// STOPPED until the first soundtrack call; IN_TRANSITION while both music sources are playing.
    /// </summary>
    MusicState musicState;
    enum MusicState { PLAYING, IN_TRANSITION, STOPPED };


    /// <summary>
    /// Serialized catalogues, each reached through a static property that reads through instance.
    /// </summary>
    public Sounds2D _sounds2D = new Sounds2D();
    public static Sounds2D sounds2D { get { return instance._sounds2D; } }

    public Sounds3D _sounds3D = new Sounds3D();
    public static Sounds3D sounds3D { get { return instance._sounds3D; } }

    public SoundsUI _soundsUI = new SoundsUI();
    public static SoundsUI soundsUI { get { return instance._soundsUI; } }

    public SoundsTest _soundsTest = new SoundsTest();
    public static SoundsTest soundsTest { get { return instance._soundsTest; } }


    /// <summary>
    /// Clip, mixer route and base volume; volume is both the centre of the random volume range and
    /// the full level a music source returns to after a crossfade.
    /// </summary>
    [Serializable]
    public class Sound
    {
        public AudioClip clip;
        public AudioMixerGroup mixerGroup;
        public float volume = 1f;
    }

    /// <summary>
    /// Public fields are looked up by name through reflection in get2DSoundsByName, so renaming one
    /// changes the key callers must pass.
    /// </summary>
    [Serializable]
    public class Sounds2D
    {
        public Sound walk;
        public Sound[] landFoot;

        public Sound[] landGrunt;
        public Sound[] jumpGrunt;
        public Sound[] deathGrunt;


        public Sound[] fireball;
        public Sound teleportProjectile;

        public Sound noGravity;
        public Sound teleport;
        public Sound powerup;
        public Sound skullWon;
        public Sound portalEnter;
        public Sound canOpen;
        public Sound split;
        public Sound rewind;
        public Sound start;

        public Sound ghostlyAmbient;

        public Sound[] bloodSplash;

        public Sound bounce;

        public Sound wind;

        public Sound[] moveFloors;

        public Sound taskCompleted;
        public Sound[] secondTick;
        public Sound skullWonWeaker;

        public Sound[] footstep;
        public Sound footstepsLoud;
    }

    /// <summary>
    /// The same name-based reflection lookup applies through get3DSoundsByName.
    /// </summary>
    [Serializable]
    public class Sounds3D
    {
        public Sound ignite;
        public Sound bonefire;
        public Sound portalAmbience;
        public Sound fenceOpen;
        public Sound axeWhoosh;

        public Sound mineExplosion;

        public Sound dart;
        public Sound dartGunSpikes;

        public Sound bounce;

        public Sound[] saw;

        public Sound spikes;

        public Sound spawnPlatform;
        public Sound destroyPlatform;
        public Sound platformMove;

        public Sound chainsBreak;

        public Sound minePulse;

        public Sound dartFireball;
        public Sound portalAmbienceLoud;

        public Sound platformMoveStart;

        public Sound fenceOpenLong;
        public Sound fenceOpenWeak;
        public Sound bridgeFall;
    }

    [Serializable]
    public class SoundsUI
    {
        public Sound[] buttonClicks;
        public Sound buttonHover;
        public Sound changeLevelAnimation;
        public Sound timeOutAxe;
    }

    [Serializable]
    public class SoundsTest
    {
        public Sound soundVolumeAdjustment;
        public Sound voicesVolumeAdjustment;
    }




    // Use this for initialization
    void Awake ()
    {
        // Kept across scene loads so music continues; both music sources are 2D, unlooped and
        // silent until a soundtrack call assigns a clip.
        DontDestroyOnLoad(transform.gameObject);

        instance = this;

        activeMusicSource = gameObject.AddComponent<AudioSource>();
        activeMusicSource.playOnAwake = false;
        activeMusicSource.loop = false;
        activeMusicSource.volume = 1f;
        activeMusicSource.pitch = 1f;
        activeMusicSource.spatialBlend = 0f;

        nextMusicSource = gameObject.AddComponent<AudioSource>();
        nextMusicSource.playOnAwake = false;
        nextMusicSource.loop = false;
        nextMusicSource.volume = 1f;
        nextMusicSource.pitch = 1f;
        nextMusicSource.spatialBlend = 0f;

        // Dim multipliers start at 1 so the first Update computes undimmed gains.
        musicDimmed = false;
        soundsDimmed = false;

        musicDimVolume = 1f;
        soundsDimVolume = 1f;

        masterVolume = GameSettings.settings.masterVolume;
        musicVolume = GameSettings.settings.musicVolume;
        soundsVolume = GameSettings.settings.soundsVolume;
        voicesVolume = GameSettings.settings.voicesVolume;

        muteMaster = GameSettings.settings.muteMaster;
        muteMusic = GameSettings.settings.muteMusic;
        muteSounds = GameSettings.settings.muteSounds;
        muteVoices = GameSettings.settings.muteVoices;

        adjustingMaster = false;
        adjustingMusic = false;
        adjustingSounds = false;
        adjustingVoices = false;

        optionsDimAll = false;

        musicState = MusicState.STOPPED;
        audioSources = new List<AudioSource>();
        selectedMusicTracks = new List<Sound>();

        isPlayingGhostlyAmbientSound = false;
    }

    private void Start()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        // Gains are linear products of the settings; UI starts from the sounds gain but is kept
        // separate so the adjustment branches can silence it.
        float musicVolume = calculateMusicVolume();
        float soundsVolume = calculateSoundsVolume();
        float UIVolume = soundsVolume;
        float voicesVolume = calculateVoicesVolume();
        float volumeAdjustmentVolume = 0;


        // Branch order sets priority: while music is adjusted only music stays audible; while
        // sounds or voices are adjusted, every bus is zeroed and that bus's gain is moved to
        // VolumeAdjustmentVolume.
        if (adjustingMusic)
        {
            float zero = 0f;
            voicesVolume = zero;
            UIVolume = zero;
            soundsVolume = zero;
        }
        else if (adjustingSounds)
        {
            volumeAdjustmentVolume = soundsVolume;

            float zero = 0f;
            voicesVolume = zero;
            UIVolume = zero;
            soundsVolume = zero;
            musicVolume = zero;
        }
        else if (adjustingVoices)
        {
            volumeAdjustmentVolume = voicesVolume;

            float zero = 0f;
            voicesVolume = zero;
            UIVolume = zero;
            soundsVolume = zero;
            musicVolume = zero;
        }
        else if (!adjustingMaster && optionsDimAll)
        {
            musicVolume = Mathf.Min(optionsDimVolume, musicVolume);
            soundsVolume = Mathf.Min(optionsDimVolume, soundsVolume);
            voicesVolume = Mathf.Min(optionsDimVolume, voicesVolume);
        }


        // A gain of 0 reaches the mixer as -144 dB through linearToDecibel.
        setGroupVolume("MusicVolume", musicVolume);
        setGroupVolume("SoundsVolume", soundsVolume);
        setGroupVolume("UIVolume", UIVolume);
        setGroupVolume("VoicesVolume", voicesVolume);
        setGroupVolume("VolumeAdjustmentVolume", volumeAdjustmentVolume);


        // Looping tracks such as the menu track never auto-advance. With a 180 s clip at 176 s and
        // a 5 s lead, the next playlist entry is crossfaded in; the switch to IN_TRANSITION keeps
        // this from firing again next frame.
        if (musicState == MusicState.PLAYING && !activeMusicSource.loop)
        {
            if (activeMusicSource.clip.length - activeMusicSource.time < defaultCrossfadeTime)
            {
                // Wraps so the playlist repeats: with 3 tracks, index 2 goes to 0.
                musicTrackIndex += 1;
                if (musicTrackIndex >= selectedMusicTracks.Count)
                {
                    musicTrackIndex = 0;
                }

                Sound nextClip = selectedMusicTracks[musicTrackIndex];
                transitionToNewSoundtrack(nextClip, defaultCrossfadeTime, false);
            }
        }

        if (musicState == MusicState.IN_TRANSITION)
        {
            // With crossfadeTime 5 s at 60 fps this adds about 0.0033 a frame and reaches 1 after
            // 5 s; Mathf.Lerp clamps anything past 1.
            timeInTransition += Time.unscaledDeltaTime / crossfadeTime;

            float fromSource_maxVolume = maxVolumeForClip(activeMusicSource.clip);
            activeMusicSource.volume = Mathf.Lerp(fromSource_maxVolume, 0f, timeInTransition);

            float nextSource_maxVolume = maxVolumeForClip(nextMusicSource.clip);
            nextMusicSource.volume = Mathf.Lerp(0f, nextSource_maxVolume, timeInTransition);


            // Swaps once the outgoing source drops below 15 percent of its full level, i.e.
            // progress above 0.85, about 4.25 s into a 5 s fade. The incoming source, then at 85
            // percent, snaps to full, and the stopped old source becomes the spare.
            if (activeMusicSource.volume < 0.15f * fromSource_maxVolume)
            {
                AudioSource aux = activeMusicSource;
                activeMusicSource = nextMusicSource;
                nextMusicSource = aux;

                nextMusicSource.Stop();
                nextMusicSource.volume = 0f;

                activeMusicSource.volume = maxVolumeForClip(activeMusicSource.clip);

                musicState = MusicState.PLAYING;
            }
        }

        // t is normalized dim time; with musicVolumeDimTime 2 s and the curve's last key at time
        // 1, the dim lasts 2 s before the multiplier returns to 1.
        if (musicDimmed)
        {
            musicVolumeDimTimer = musicVolumeDimTimer + Time.unscaledDeltaTime;
            float t = musicVolumeDimTimer / musicVolumeDimTime;
            musicDimVolume = defaultVolumeDimCurve.Evaluate(t);

            Keyframe lastKey = defaultVolumeDimCurve[defaultVolumeDimCurve.length - 1];
            if (t > lastKey.time)
            {
                musicDimmed = false;
                musicDimVolume = 1f;
            }
        }

        if (soundsDimmed)
        {
            soundsVolumeDimTimer = soundsVolumeDimTimer + Time.unscaledDeltaTime;
            float t = soundsVolumeDimTimer / soundsVolumeDimTime;
            soundsDimVolume = defaultVolumeDimCurve.Evaluate(t);

            Keyframe lastKey = defaultVolumeDimCurve[defaultVolumeDimCurve.length - 1];
            if (t > lastKey.time)
            {
                soundsDimmed = false;
                soundsDimVolume = 1f;
            }
        }

        // Remove finished unlooped audioSources
        for (int i = audioSources.Count - 1; i >= 0; i--)
        {
            // Iterating backward keeps indices valid across RemoveAt; Destroy removes only the
            // AudioSource component, not this object.
            if (!audioSources[i].isPlaying)
            {
                Destroy(audioSources[i]);
                audioSources.RemoveAt(i);
            }
        }
    }


    /// <summary>
    /// Converts linear gain as 20·log10: 1 gives 0 dB, 0.5 about -6 dB, and 0 uses a -144 dB floor
    /// because log10 of zero is undefined.
    /// </summary>
    static float linearToDecibel(float linear)
    {
        float dB;

        if (linear != 0)
            dB = 20.0f * Mathf.Log10(linear);
        else
            dB = -144.0f;

        return dB;
    }

    /// <summary>
    /// Inverse of linearToDecibel: 0 dB gives 1, -20 dB gives 0.1.
    /// </summary>
    static float decibelToLinear(float dB)
    {
        float linear = Mathf.Pow(10.0f, dB / 20.0f);
        return linear;
    }

    /// <summary>
    /// Reads an exposed mixer parameter back and converts it from decibels to linear gain.
    /// </summary>
    static float getGroupVolume(string group)
    {
        float dBVolume;
        instance.masterMixer.GetFloat(group, out dBVolume);
        float volume = decibelToLinear(dBVolume);

        return volume;
    }

    static void setGroupVolume(string group, float volume)
    {
        instance.masterMixer.SetFloat(group, linearToDecibel(volume));
    }

    static float calculateMusicVolume()
    {
        // Muting master or the bus zeroes it. Example: master 0.8, music 0.5, ghostly ambient
        // playing, no dim gives 0.8 × 0.5 × 0.9 = 0.36.
        float mute = muteMaster || muteMusic ? 0f : 1f;
        float ambientSoundVolume = instance.isPlayingGhostlyAmbientSound ? 0.9f : 1;

        float volume = mute * ambientSoundVolume * masterVolume * musicVolume * instance.musicDimVolume;

        return volume;
    }

    static float calculateSoundsVolume()
    {
        float mute = muteMaster || muteSounds ? 0f : 1f;

        float volume = mute * masterVolume * soundsVolume * instance.soundsDimVolume;

        return volume;
    }

    static float calculateVoicesVolume()
    {
        // Voices take no temporary dim, only mutes and sliders.
        float mute = muteMaster || muteVoices ? 0f : 1f;

        float volume = mute * masterVolume * voicesVolume;

        return volume;
    }

    /// <summary>
    /// Matches by clip reference, checking the menu track first and then the playlist; an unknown
    /// clip logs an error and falls back to 1 so a crossfade can still finish.
    /// </summary>
    static float maxVolumeForClip(AudioClip clip)
    {
        if (menuTrack.clip == clip)
            return menuTrack.volume;

        for (int i = 0; i < musicTracks.Length; ++i)
        {
            if (musicTracks[i].clip == clip)
                return musicTracks[i].volume;
        }

        Debug.LogError("Can't find max volume for clip with name " + clip.name + ". Return 1.");
        return 1f;
    }


    /// <summary>
    /// Each overload layers loop, maxDistance and minDistance on top of createDefaultSource's
    /// defaults; the source is not added to audioSources, so the caller must stop and destroy it.
    /// </summary>
    public static AudioSource create3DSource(GameObject gameObject)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 1f; // 3d

        return audioSource;
    }

    public static AudioSource create3DSource(GameObject gameObject, bool loop)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 1f; // 3d
        audioSource.loop = loop;

        return audioSource;
    }

    public static AudioSource create3DSource(GameObject gameObject, bool loop, float maxDistance)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 1f; // 3d
        audioSource.loop = loop;
        audioSource.maxDistance = maxDistance;

        return audioSource;
    }

    public static AudioSource create3DSource(GameObject gameObject, bool loop, float maxDistance, float minDistance)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 1f; // 3d
        audioSource.loop = loop;
        audioSource.maxDistance = maxDistance;
        audioSource.minDistance = minDistance;

        return audioSource;
    }


    /// <summary>
    /// spatialBlend 0 makes position irrelevant; these overloads also leave the source untracked.
    /// </summary>
    public static AudioSource create2DSource(GameObject gameObject)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 0f; // 2d

        return audioSource;
    }

    public static AudioSource create2DSource(GameObject gameObject, bool loop)
    {
        AudioSource audioSource = createDefaultSource(gameObject);

        audioSource.spatialBlend = 0f; // 2d
        audioSource.loop = loop;

        return audioSource;
    }


    /// <summary>
    /// Shared defaults; spatialBlend is left at the component default, and each public overload
    /// sets it.
    /// </summary>
    static AudioSource createDefaultSource(GameObject gameObject)
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();

        audioSource.playOnAwake = false;
        audioSource.loop = false;
        audioSource.volume = 1f;
        audioSource.pitch = 1f;

        audioSource.rolloffMode = AudioRolloffMode.Linear;
        audioSource.maxDistance = instance.defaultSoundMaxDistance;

        return audioSource;
    }


    /// <summary>
    /// Plays at sound.volume and pitch 1 with no randomizing. It is tracked so Update destroys it
    /// when done; a looped one lasts until stop2DSound, stopLooping2DSound or stopLooped2DSounds.
    /// </summary>
    public static void playClean2DSound(Sound sound, bool loop = false)
    {
        AudioSource audioSource = create2DSource(instance.gameObject, loop);
        audioSource.outputAudioMixerGroup = sound.mixerGroup;

        audioSource.clip = sound.clip;
        audioSource.volume = sound.volume;

        audioSource.Play();
        instance.audioSources.Add(audioSource);
    }

    public static void play2DSound(Sound sound, bool loop = false, float forcePitch = 1f)
    {
        AudioSource audioSource = create2DSource(instance.gameObject, loop);
        audioSource.outputAudioMixerGroup = sound.mixerGroup;

        audioSource.clip = sound.clip;

        // A forcePitch of exactly 1 means not forced, so pitch is randomized; any other value,
        // e.g. 1.2, is used as-is. Volume is randomized either way.
        if (forcePitch != 1f)
            audioSource.pitch = forcePitch;
        else
            randomizeSoundPitch(audioSource);

        randomizeSoundVolume(audioSource, sound);

        audioSource.Play();
        instance.audioSources.Add(audioSource);       
    }

    /// <summary>
    /// Compares clip names among tracked 2D sources only, so distinct Sounds sharing a clip name
    /// count as the same and 3D sources are never found.
    /// </summary>
    public static bool isPlaying2DSound(Sound sound)
    {
        foreach (var source in instance.audioSources)
        {
            if (source.isPlaying && source.clip.name == sound.clip.name)
                return true;
        }

        return false;
    }


    /// <summary>
    /// The int Random.Range excludes its upper bound, so each index is equally likely; an empty
    /// array throws at sounds[i]. Returns the chosen Sound so the caller can stop it later.
    /// </summary>
    public static Sound playCleanRandom2DSound(Sound[] sounds, bool loop = false)
    {
        int len = sounds.Length;
        int i = UnityEngine.Random.Range(0, len);

        Sound sound = sounds[i];
        playClean2DSound(sound, loop);

        return sound;
    }

    public static Sound playRandom2DSound(Sound[] sounds, bool loop = false, float forcePitch = 1f)
    {
        int len = sounds.Length;
        int i = UnityEngine.Random.Range(0, len);

        Sound sound = sounds[i];
        play2DSound(sound, loop, forcePitch);

        return sound;
    }


    public static bool isPlayingOneOf2DSounds(Sound[] sounds)
    {
        foreach (Sound sound in sounds)
        {
            if (isPlaying2DSound(sound))
                return true;
        }

        return false;
    }


    /// <summary>
    /// Destroys every tracked source whose clip name matches, including several copies, and removes
    /// them from the list.
    /// </summary>
    public static void stop2DSound(Sound sound)
    {
        for (int i = instance.audioSources.Count - 1; i >= 0; i--) {
            if (instance.audioSources[i].clip.name == sound.clip.name) {
                Destroy(instance.audioSources[i]);
                instance.audioSources.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Lets matching looped sources finish their current pass; Update then reaps them once
    /// isPlaying turns false.
    /// </summary>
    public static void stopLooping2DSound(Sound sound)
    {
        for (int i = instance.audioSources.Count - 1; i >= 0; i--)
        {
            if (instance.audioSources[i].clip.name == sound.clip.name)
            {
                instance.audioSources[i].loop = false;
            }
        }
    }


    // 3D

    public static void play3DSound(AudioSource audioSource, Sound sound)
    {
        // Uses a caller-supplied source, so the caller picks the spatial setup; pitch and volume
        // are randomized as in play2DSound, with no forced pitch, and the source stays untracked.
        randomizeSoundPitch(audioSource);
        randomizeSoundVolume(audioSource, sound);

        audioSource.clip = sound.clip;
        audioSource.outputAudioMixerGroup = sound.mixerGroup;

        audioSource.Play();
    }

    public static Sound playRandom3DSound(AudioSource audioSource, Sound[] sounds)
    {
        int len = sounds.Length;
        int i = UnityEngine.Random.Range(0, len);

        Sound sound = sounds[i];
        play3DSound(audioSource, sound);

        return sound;
    }


    /// <summary>
    /// Each call makes a new GameObject at the position with a 3D source and a
    /// DelayedAudioSourceDestroy; these are not in audioSources, so Update never removes them.
    /// </summary>
    static AudioSource createAudioSourceAtPosition(Vector3 position)
    {
        GameObject gameObj = new GameObject();
        gameObj.transform.position = position;

        AudioSource audioSource = create3DSource(gameObj);

        DelayedAudioSourceDestroy delayedDestroy = gameObj.AddComponent<DelayedAudioSourceDestroy>();

        return audioSource;
    }

    public static void play3DSoundAtPosition(Sound sound, Vector3 position)
    {
        AudioSource audioSource = createAudioSourceAtPosition(position);

        play3DSound(audioSource, sound);
    }

    public static void play3DSoundAtPosition(Sound sound, Vector3 position, float maxDistance)
    {
        AudioSource audioSource = createAudioSourceAtPosition(position);

        // Replaces defaultSoundMaxDistance; with linear rolloff the sound reaches silence at this
        // distance.
        audioSource.maxDistance = maxDistance;

        play3DSound(audioSource, sound);
    }

    public static void play3DSoundAtPosition(Sound sound, Vector3 position, float maxDistance, float minDistance)
    {
        AudioSource audioSource = createAudioSourceAtPosition(position);

        audioSource.maxDistance = maxDistance;
        audioSource.minDistance = minDistance;

        play3DSound(audioSource, sound);
    }

    /// <summary>
    /// Same uniform random pick as the other random helpers, with the same empty-array throw.
    /// </summary>
    public static Sound playRandom3DSoundAtPosition(Sound[] sounds, Vector3 position)
    {
        int len = sounds.Length;
        int i = UnityEngine.Random.Range(0, len);

        Sound sound = sounds[i];
        play3DSoundAtPosition(sound, position);

        return sound;
    }


    public static void randomizeSoundPitch(AudioSource audioSource)
    {
        audioSource.pitch = UnityEngine.Random.Range(instance.lowPitchRange, instance.highPitchRange);
    }

    public static void randomizeSoundVolume(AudioSource audioSource, Sound sound)
    {
        // The range is relative to sound.volume: 0.8 with 0.1 either side gives 0.72 to 0.88.
        float lowVol = sound.volume - sound.volume * instance.lowVolumeVariabilityPercentage;
        float highVol = sound.volume + sound.volume * instance.highVolumeVariabilityPercentage;

        audioSource.volume = UnityEngine.Random.Range(lowVol, highVol);
    }

    /// <summary>
    /// Fisher–Yates in place: for n from the last index down to 1, swaps slot n with a random k in
    /// 0..n, so every order is equally likely; lists of 0 or 1 items stay unchanged.
    /// </summary>
    public static void shuffle(List<Sound> list)
    {
        System.Random rng = new System.Random();

        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);

            Sound tmp = list[k];
            list[k] = list[n];
            list[n] = tmp;
        }
    }


    public static void playGameSoundtrack(int zone, float fadeTime = 1f)
    {
        int numUnlockedTracks;

        // Unlock count: zones 0 to 2 get the first three tracks, zone z of 3 or more gets the
        // first z+1 (zone 5 gets 6), and a negative zone gets the first 9.
        if (zone >= 0)
        {
            if (zone < 3)
                numUnlockedTracks = 3;
            else
                numUnlockedTracks = zone + 1;
        }
        else // Not on a zone
        {
            numUnlockedTracks = 9;
        }

        instance.selectedMusicTracks.Clear();

        for (int i = 0; i < numUnlockedTracks; ++i)
        {
            instance.selectedMusicTracks.Add(musicTracks[i]);
        }

        instance.musicTrackIndex = 0;

        // Saves the zone's own track name before shuffling and then finds where it landed. For
        // zone 4, five tracks are chosen; if track 4 lands at index 2, play goes 2, 3, 4, 0, 1.
        if (zone >= 0)
        {
            string clipName = instance.selectedMusicTracks[zone].clip.name;

            shuffle(instance.selectedMusicTracks);

            for (int i = 0; i < instance.selectedMusicTracks.Count; ++i)
            {
                if (instance.selectedMusicTracks[i].clip.name == clipName)
                {
                    instance.musicTrackIndex = i;
                    break;
                }
            }
        }
        else
        {
            // Outside a zone the index stays 0, so the first shuffled track plays.
            shuffle(instance.selectedMusicTracks);
        }

        Sound newMusicTrack = instance.selectedMusicTracks[instance.musicTrackIndex];

        // A transition happens from PLAYING or IN_TRANSITION. If a crossfade is already in progress,
        // the next source is restarted instead of being played directly.
        if (instance.musicState == MusicState.PLAYING || instance.musicState == MusicState.IN_TRANSITION)
        {
            transitionToNewSoundtrack(newMusicTrack, fadeTime);
        }
        else
        {
            playNewSoundtrack(newMusicTrack);
        }
    }

    public static void playMenuSoundtrack(float fadeTime = 1f)
    {
        // Like playGameSoundtrack, this also crossfades when a transition is already in
        // progress.
        if (instance.musicState == MusicState.PLAYING || instance.musicState == MusicState.IN_TRANSITION)
        {
            transitionToNewSoundtrack(menuTrack, fadeTime, true);
        }
        else
        {
            playNewSoundtrack(menuTrack, true);
        }
    }


    /// <summary>
    /// Plays at once on the active source at full volume with no fade; reached only from STOPPED.
    /// </summary>
    static void playNewSoundtrack(Sound soundtrack, bool loop = false)
    {
        instance.activeMusicSource.clip = soundtrack.clip;
        instance.activeMusicSource.volume = soundtrack.volume;
        instance.activeMusicSource.outputAudioMixerGroup = soundtrack.mixerGroup;

        instance.activeMusicSource.loop = loop;
        instance.activeMusicSource.time = 0f;

        instance.activeMusicSource.Play();
        instance.musicState = MusicState.PLAYING;
    }

    /// <summary>
    /// Fades in from 0 on the spare source while Update ramps both. Resetting progress to 0 also
    /// puts the outgoing source back at its full level on the next Update.
    /// </summary>
    static void transitionToNewSoundtrack(Sound soundtrack, float fadeTime = 1f, bool loop = false)
    {
        instance.nextMusicSource.clip = soundtrack.clip;
        instance.nextMusicSource.volume = 0f;
        instance.nextMusicSource.outputAudioMixerGroup = soundtrack.mixerGroup;

        instance.nextMusicSource.time = 0f;
        instance.nextMusicSource.loop = loop;

        instance.nextMusicSource.Play();

        instance.timeInTransition = 0f;
        instance.crossfadeTime = fadeTime;

        instance.musicState = MusicState.IN_TRANSITION;
    }

    /// <summary>
    /// Clears both dims so the next soundtrack starts undimmed; does nothing when already STOPPED.
    /// </summary>
    public static void stopPlayingSoundtrack()
    {
        if (instance.musicState == MusicState.STOPPED)
            return;

        instance.activeMusicSource.Stop();
        instance.nextMusicSource.Stop();

        instance.musicDimmed = false;
        instance.soundsDimmed = false;

        instance.musicDimVolume = 1f;
        instance.soundsDimVolume = 1f;

        instance.musicState = MusicState.STOPPED;
    }

    /// <summary>
    /// During a crossfade the active source still holds the outgoing clip, so this reports the old
    /// track until the swap at 85 percent.
    /// </summary>
    public static bool isPlayingGameSoundtrack()
    {
        if (instance.musicState == MusicState.PLAYING || instance.musicState == MusicState.IN_TRANSITION)
        {
            string playingTrackName = instance.activeMusicSource.clip.name;

            foreach (var track in musicTracks)
            {
                if (track.clip.name == playingTrackName)
                    return true;
            }
        }

        return false;
    }

    public static bool isPlayingMenuSoundtrack()
    {
        if (instance.musicState == MusicState.PLAYING || instance.musicState == MusicState.IN_TRANSITION)
        {
            string playingTrackName = instance.activeMusicSource.clip.name;

            return menuTrack.clip.name == playingTrackName;
        }

        return false;
    }


    /// <summary>
    /// Starts a fresh dim when none runs. Otherwise a longer request is added to the total: time 3,
    /// timer 2, request 2 gives time 5 and 3 s left, and a shorter one is ignored. Because t is
    /// timer/time, this also moves back along the curve, from 0.67 to 0.4.
    /// </summary>
    public static void dimMusicTemporarily(float duration)
    {
        if (instance.musicDimmed)
        {
            float remainingTime = instance.musicVolumeDimTime - instance.musicVolumeDimTimer;
            if (duration > remainingTime)
            {
                instance.musicVolumeDimTime += duration;
            }
        }
        else
        {
            instance.musicDimmed = true;
            instance.musicVolumeDimTime = duration;
            instance.musicVolumeDimTimer = 0f;
        }
    }

    /// <summary>
    /// Same extend-or-start rule as dimMusicTemporarily, for the sounds bus and on the same curve.
    /// </summary>
    public static void dimSoundsTemporarily(float duration)
    {
        if (instance.soundsDimmed)
        {
            float remainingTime = instance.soundsVolumeDimTime - instance.soundsVolumeDimTimer;
            if (duration > remainingTime)
            {
                instance.soundsVolumeDimTime += duration;
            }
        }
        else
        {
            instance.soundsDimmed = true;
            instance.soundsVolumeDimTime = duration;
            instance.soundsVolumeDimTimer = 0f;
        }
    }


    public static void playGhostlyAmbientSound()
    {
        // The flag also lowers music to 90 percent through calculateMusicVolume.
        if (!instance.isPlayingGhostlyAmbientSound)
        {
            play2DSound(sounds2D.ghostlyAmbient, true);
            instance.isPlayingGhostlyAmbientSound = true;
        }
    }

    public static void stopGhostlyAmbientSound()
    {
        if (instance.isPlayingGhostlyAmbientSound)
        {
            stop2DSound(sounds2D.ghostlyAmbient);
            instance.isPlayingGhostlyAmbientSound = false;
        }
    }


    /// <summary>
    /// Destroys every tracked looping 2D source, the ghostly ambient included, which is why the
    /// flag is cleared unconditionally.
    /// </summary>
    public static void stopLooped2DSounds()
    {
        for (int i = instance.audioSources.Count - 1; i >= 0; i--)
        {
            if (instance.audioSources[i].loop)
            {
                Debug.Log("Removed looping audio source: " + instance.audioSources[i].clip.name);
                Destroy(instance.audioSources[i]);
                instance.audioSources.RemoveAt(i);
            }
        }

        instance.isPlayingGhostlyAmbientSound = false;
    }


    /// <summary>
    /// Matches a Sounds2D field name, not a clip name. A single Sound is wrapped in a one-element
    /// array, an array field is returned as the same array, and an unknown name gives an empty
    /// array.
    /// </summary>
    public static Sound[] get2DSoundsByName(string clipName)
    {
        FieldInfo[] fields = typeof(Sounds2D).GetFields();
        foreach (FieldInfo field in fields)
        {
            if (field.Name == clipName)
            {
                object fieldValue = field.GetValue(sounds2D);
                if (fieldValue is Sound)
                {
                    Sound sound = (Sound)fieldValue;
                    return new Sound[] { sound };
                }
                else
                {
                    return (Sound[])fieldValue;
                }
            }
        }
        return new Sound[0];
    }

    /// <summary>
    /// Same field-name lookup as get2DSoundsByName, over Sounds3D.
    /// </summary>
    public static Sound[] get3DSoundsByName(string clipName)
    {
        FieldInfo[] fields = typeof(Sounds3D).GetFields();
        foreach (FieldInfo field in fields)
        {
            if (field.Name == clipName)
            {
                object fieldValue = field.GetValue(sounds3D);
                if (fieldValue is Sound)
                {
                    Sound sound = (Sound)fieldValue;
                    return new Sound[] { sound };
                }
                else
                {
                    return (Sound[])fieldValue;
                }
            }
        }
        return new Sound[0];
    }

    /// <summary>
    /// Requests audio data only for playlist clips that are unloaded or failed earlier; clips
    /// already loading or loaded are skipped, and menuTrack is not included.
    /// </summary>
    public static void preloadSoundtracksAudioData()
    {
        foreach (Sound track in musicTracks)
        {
            if (track.clip.loadState == AudioDataLoadState.Unloaded || track.clip.loadState == AudioDataLoadState.Failed)
            {
                track.clip.LoadAudioData();
            }
        }
    }
}
