/*
 * Keeps the player's options in one static Settings object that is read from and written to an XML
 * file in the platform's persistent data folder. init loads it once, and uses a fresh Settings
 * with the DEFAULT_ values when the file is missing or cannot be deserialized. flushData writes
 * the current object over the file, and reset replaces it with defaults and saves at once.
 * settings stays null until init runs, so init must come before any code reads it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Rewired;

public class GameSettings : MonoBehaviour {

	/// <summary>
	/// Settings copies these into its field initializers, so a change here only reaches Settings
	/// objects created afterwards and fields that a loaded file does not contain.
	/// </summary>
	public const float DEFAULT_MOUSE_SENSITIVITY = 2f;
	public const float DEFAULT_MOUSE_LOOK_MODIFIER_Y = 1f;
	public const int DEFAULT_CROSSHAIR_INDEX = 0;
	public const float DEFAULT_EXPOSURE_FACTOR = 4f;
	public const int DEFAULT_HAND_POSITION = 0;
	public const bool DEFAULT_INTERPOLATION_ENABLED = true;
	public const bool DEFAULT_VSYNC = false;
	public const bool DEFAULT_FULLSCREEN = true;
	public const float DEFAULT_FOV = 70f;
	public const int DEFAULT_QUALITY_LEVEL = 2;
	public const bool DEFAULT_SCREENSHAKE = true;
	public const bool DEFAULT_FULLSCREEN_EFFECTS = true;
	public const float DEFAULT_MASTER_VOLUME = 0.9f;
	public const float DEFAULT_MUSIC_VOLUME = 0.75f;
	public const float DEFAULT_SOUNDS_VOLUME = 0.8f;
	public const float DEFAULT_VOICES_VOLUME = 0.8f;
	public const bool DEFAULT_MUTE_MASTER = false;
	public const bool DEFAULT_MUTE_MUSIC = false;
	public const bool DEFAULT_MUTE_SOUNDS = false;
	public const bool DEFAULT_MUTE_VOICES = false;
	public const bool DEFAULT_DISPLAY_SUBTITLES = false;
    public const bool DEFAULT_SHOW_GLASSES = false;
    public const bool DEFAULT_DRUNK_MODE = false;
    public const bool DEFAULT_HELLIUM = false;
    public const int DEFAULT_SELECTED_HAND = 0;

    /// <summary>
    /// Null until init runs; every caller shares this one object, so edits made anywhere are what
    /// flushData writes.
    /// </summary>
    public static Settings settings;
    /// <summary>
    /// Built when the class is first used; every load and save goes to this one file.
    /// </summary>
    static string saveDataPath = Application.persistentDataPath + "/RallerixSettings-v13v.bin";

	public enum HandModels {
		NORMAL = 0,
		OLDSCHOOL = 1,
        CANNON = 2,
        TANK = 3,
        GIRL = 4
	}

	public static void init() {
		// Once settings is loaded, later calls do nothing, so calling init again cannot discard
		// unsaved changes.
		if(settings == null) {
			if(File.Exists(saveDataPath)) {
				XmlSerializer serializer = new XmlSerializer(typeof(Settings));
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// With no resolver, the reader does not fetch any external references the file
				// might name.
				readerSettings.XmlResolver = null;
				FileStream fs = File.OpenRead(saveDataPath);
				try {
					settings = (Settings)serializer.Deserialize(XmlReader.Create(fs, readerSettings));
				} catch {
					settings = new Settings();
				}
				fs.Close();
			} else {
				settings = new Settings();
			}
		}
	}

	public static void flushData() {
		XmlSerializer serializer = new XmlSerializer(typeof(Settings));
		// File.Create truncates an existing file, so each save replaces the whole previous
		// contents.
		FileStream fs = File.Create (saveDataPath);
		serializer.Serialize (fs, settings);
		fs.Close();
	}

	public static void reset() {
		settings = new Settings();
		flushData();
	}
}

/// <summary>
/// Plain data that XmlSerializer maps field by field; the initializers give every new instance the
/// defaults above, including one made by the serializer before it reads the file.
/// </summary>
[Serializable]
public class Settings {
	public float mouseSensitivity = GameSettings.DEFAULT_MOUSE_SENSITIVITY;
	public float mouseLookModifierY = GameSettings.DEFAULT_MOUSE_LOOK_MODIFIER_Y;	
	public string keyboardBindings = String.Empty;
	public string mouseBindings = String.Empty;
	/// <summary>
	/// Has no initializer, so it is null on a fresh instance until something assigns it.
	/// </summary>
	public string[] bindingIdentifiers;
	/// <summary>
	/// Named brightness, but it starts from the exposure default.
	/// </summary>
	public float brightness = GameSettings.DEFAULT_EXPOSURE_FACTOR;
	public int crosshairIndex = GameSettings.DEFAULT_CROSSHAIR_INDEX;	
	public int handPosition = GameSettings.DEFAULT_HAND_POSITION;	
	public bool interpolationEnabled = GameSettings.DEFAULT_INTERPOLATION_ENABLED;	
	public bool vSync = GameSettings.DEFAULT_VSYNC;	
	public bool fullscreen = GameSettings.DEFAULT_FULLSCREEN;	
	public float fov = GameSettings.DEFAULT_FOV;	
	public int qualityLevel = GameSettings.DEFAULT_QUALITY_LEVEL;	
	public bool screenshake = GameSettings.DEFAULT_SCREENSHAKE;
	public bool fullscreenEffects = GameSettings.DEFAULT_FULLSCREEN_EFFECTS;	
	public float masterVolume = GameSettings.DEFAULT_MASTER_VOLUME;
	public float musicVolume = GameSettings.DEFAULT_MUSIC_VOLUME;
	public float soundsVolume = GameSettings.DEFAULT_SOUNDS_VOLUME;
	public float voicesVolume = GameSettings.DEFAULT_VOICES_VOLUME;
	public bool muteMaster = GameSettings.DEFAULT_MUTE_MASTER;
	public bool muteMusic = GameSettings.DEFAULT_MUTE_MUSIC;
	public bool muteSounds = GameSettings.DEFAULT_MUTE_SOUNDS;
	public bool muteVoices = GameSettings.DEFAULT_MUTE_VOICES;
	public bool displaySubtitles = GameSettings.DEFAULT_DISPLAY_SUBTITLES;
    [OptionalField]
    public bool showGlasses = GameSettings.DEFAULT_SHOW_GLASSES;
    [OptionalField]
    public bool drunkMode = GameSettings.DEFAULT_DRUNK_MODE;
    [OptionalField]
    public bool hellium = GameSettings.DEFAULT_HELLIUM;
    [OptionalField]
    public int selectedHand = GameSettings.DEFAULT_SELECTED_HAND;
}
