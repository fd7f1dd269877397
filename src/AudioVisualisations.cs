/*
 * Holds shared song data: timed events of type 1 or 2 for each song, and amplitude summaries
 * loaded from AudioSamplesData. The static constructor deserializes both with BinaryFormatter,
 * reading the events file from disk in the editor and from Resources otherwise. setSong selects
 * the current song's events and samples, which pollEvents and sampleVisualisation then read by
 * playback time.
 */
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public struct AudioVisualEvent : IComparable<AudioVisualEvent> {
    public int EventType;
    public float Time;

    public AudioVisualEvent(int eventType, float time) {
        EventType = eventType;
        Time = time;
    }

    public int CompareTo(AudioVisualEvent other)
    {
        return Time.CompareTo(other.Time);
    }
}

[Serializable]
public struct AudioVisualEvents {
    public string songName;
    public List<AudioVisualEvent> songEvents;

    public AudioVisualEvents(string songName, List<AudioVisualEvent> songEvents) {
        this.songName = songName;
        this.songEvents = songEvents;
    }

    public void addAudioVisualEvent(AudioVisualEvent audioEvent) {
        songEvents.Add(audioEvent);
    }
}

[Serializable]
public struct AudioVisualSample {
    public string songName;
    public float songDuration;
    public float[] samples;
    public AudioVisualSample(string songName, float songDuration, float[] samples) {
        this.songName = songName;
        this.songDuration = songDuration;
        this.samples = samples;
    }
}

public static class AudioVisualisations {
    public static List<AudioVisualEvents> allEvents;
    public static AudioVisualEvents currentEvents;

    static AudioVisualisations() {
        TextAsset samplesData = UnityEngine.Resources.Load("Audio/Soundtracks/AudioSamplesData") as TextAsset;
        if (samplesData == null)
        {
            Debug.Log("Please add /Resources/Audio/Soundtracks/AudioSamplesData");
        }
        MemoryStream samplesStream = new MemoryStream(samplesData.bytes);
        BinaryFormatter samplesFormatter = new BinaryFormatter();
        allSamples = (List<AudioVisualSample>)samplesFormatter.Deserialize(samplesStream);

        //Vjerojatno radi problema sa folosanjem u playu. ovo nece bindat u igri jer je drugaciji sustav.
        if(Application.isEditor) {
            // In the editor the file is read straight from disk, the same path the editor rewrites
            // on each change. A missing file starts an empty list.
            var filePath = Application.dataPath + "/Resources/Audio/Soundtracks/AudioEventsData.bytes";
            if (File.Exists(filePath)) {
                using (FileStream fs = File.OpenRead(filePath)) {
                    BinaryFormatter eventsFormatter = new BinaryFormatter();
                    allEvents = (List<AudioVisualEvents>)eventsFormatter.Deserialize(fs);
                }
            } else {
                Debug.Log(filePath + " ne postoji!");
                allEvents = new List<AudioVisualEvents>();
            }
        } else {
            TextAsset eventsData = UnityEngine.Resources.Load("Audio/Soundtracks/AudioEventsData") as TextAsset;
            if (eventsData == null)
            {
                Debug.Log("Please add /Resources/Audio/Soundtracks/AudioEventsData");
            }
            MemoryStream eventsStream = new MemoryStream(eventsData.bytes);
            BinaryFormatter eventsFormatter = new BinaryFormatter();
            allEvents = (List<AudioVisualEvents>)eventsFormatter.Deserialize(eventsStream);

            foreach (var item in allEvents) {
                Debug.Log(item.songName);
            }

        }
    }

    private static AudioVisualSample currentSamples;

	private static List<AudioVisualSample> allSamples;
	/// <summary>
	/// Index 0 flags type-1 events and index 1 flags type-2 events seen by pollEvents; nothing here
	/// clears them.
	/// </summary>
	public static bool[] audioEvents = new bool[2];


    public static void addEvent(AudioVisualEvent audioEvent)
    {
        currentEvents.songEvents.Add(audioEvent);
        currentEvents.songEvents.Sort();
    }

    public static void setSong(string songName) {
        // When the song has no entry, FirstOrDefault on a struct list returns a default value with
        // a null list, which triggers creating one.
        currentEvents = allEvents.FirstOrDefault(x => x.songName == songName);
        if(currentEvents.songEvents == null) {
            currentEvents = new AudioVisualEvents(songName, new List<AudioVisualEvent>());
            allEvents.Add(currentEvents);
        }

        currentSamples = allSamples.FirstOrDefault(x => x.songName == songName);
    }

    //Ako se instancira song i nema ga se u allSOngs, onda se doda bez eventova.
    public static void pollEvents(float lastTime, float currentTime)
    {
        // Uses the half-open range [lastTime, currentTime), so consecutive calls with adjacent
        // ranges report each event once.
        var selectedEvents = currentEvents.songEvents.Where(x => x.Time >= lastTime && x.Time < currentTime);
		    foreach (var item in selectedEvents) {
			    if(item.EventType == 1) {
				    audioEvents[0] = true;
			    } else if(item.EventType == 2) {
				    audioEvents[1] = true;
			    }
		    }
    }

	public static float sampleVisualisation(float time) {
		// Maps time to a fraction of the song and then to an index: 60 s of a 120 s song with
		// 14400 values gives index 7200.
		float lastSongPlayedPercentage = time / currentSamples.songDuration;
		// time equal to or past songDuration is held at the last sample.
		int indexOfSample = Mathf.Min((int)((lastSongPlayedPercentage) * currentSamples.samples.Length), currentSamples.samples.Length - 1);

		Debug.Log(currentSamples.samples[indexOfSample] + " na indexu: " + indexOfSample);
		return currentSamples.samples[indexOfSample];

	}
}
