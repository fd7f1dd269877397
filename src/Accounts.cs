using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The player's save profile. The static side holds the account in use and saves it; an instance
/// is one account, written as XML to a file of its own in Application.persistentDataPath, as
/// GameSettings does for the settings.
/// </summary>
public class Accounts {

	public const int KILLED_BY_SQUASH = 1 << 0;
	public const int KILLED_BY_SAW = 1 << 1;
	public const int KILLED_BY_AXE = 1 << 2;
	public const int KILLED_BY_MOVING_SPIKES = 1 << 3;
	public const int KILLED_BY_DART = 1 << 4;
	public const int KILLED_BY_OWN_FIREBALL = 1 << 5;
	public const int KILLED_BY_MINE = 1 << 6;
	public const int KILLED_BY_SPIKES = 1 << 7;
	public const int KILLED_BY_LAVA = 1 << 8;
	public const int KILLED_BY_ALL = KILLED_BY_SQUASH | KILLED_BY_SAW | KILLED_BY_AXE | KILLED_BY_MOVING_SPIKES | KILLED_BY_DART
		| KILLED_BY_OWN_FIREBALL | KILLED_BY_MINE | KILLED_BY_SPIKES | KILLED_BY_LAVA;

	public const int POWERUP_PICKED_GRAVITY = 1 << 0;
	public const int POWERUP_PICKED_TELEPORT = 1 << 1;
	public const int POWERUP_PICKED_SPLIT = 1 << 2;
	public const int POWERUP_PICKED_SPAWN = 1 << 3;
	public const int POWERUP_PICKED_ALL = POWERUP_PICKED_GRAVITY | POWERUP_PICKED_TELEPORT | POWERUP_PICKED_SPLIT | POWERUP_PICKED_SPAWN;

	public static Accounts current;
	/// <summary>
	/// The id whose file the current account is saved to; set by useAccount.
	/// </summary>
	private static string currentId;

	/// <summary>
	/// One record per level number, LevelMetadata.COUNT in all; 199 is the endless mode.
	/// </summary>
	public List<LevelData> levels = new List<LevelData>();
	public int lastLevel;
	/// <summary>
	/// Progress of the selector's intro: 1 plays it, 2 is landing, 3 is done.
	/// </summary>
	public int introData;
	public string name;
	/// <summary>
	/// Seconds spent in levels.
	/// </summary>
	public ulong playTime;
	public int killedBy;
	public int skullsNormal;
	public int skullsUber;
	public int taunts;
	public int fireballsShotCount;
	public int jumpCount;
	public int powerupsPickedUp;
	public bool bigFrameDropDetected;

	public SpeedrunData game;
	public SpeedrunData gameBeer;
	public SpeedrunData gameHardcore;
	public SpeedrunData gameBeerHardcore;
	/// <summary>
	/// One record per floor of LevelSelector.levelMapping.
	/// </summary>
	public SpeedrunData[] zones;
	public SpeedrunData[] zonesBeer;
	public SpeedrunData[] zonesHardcore;
	public SpeedrunData[] zonesBeerHardcore;

	/// <summary>
	/// Loads the account saved under id, or starts a new one when there is none or it can't be
	/// read. Steam ids are used as the id because persona names change; the name is the one the
	/// leaderboards show.
	/// </summary>
	public static Accounts useAccount(string name, string id) {
		currentId = id;
		Accounts account = null;
		string path = saveDataPath();
		if(File.Exists(path)) {
			XmlSerializer serializer = new XmlSerializer(typeof(Accounts));
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.XmlResolver = null;
			FileStream fs = File.OpenRead(path);
			try {
				account = (Accounts)serializer.Deserialize(XmlReader.Create(fs, readerSettings));
			} catch {
				account = null;
			}
			fs.Close();
		}
		if(account == null) {
			account = new Accounts();
		}
		account.name = name;
		account.addMissingRecords();
		return account;
	}

	/// <summary>
	/// Writes the current account to its file, replacing what was there.
	/// </summary>
	public static void flushGameData() {
		XmlSerializer serializer = new XmlSerializer(typeof(Accounts));
		FileStream fs = File.Create(saveDataPath());
		serializer.Serialize(fs, current);
		fs.Close();
	}

	/// <summary>
	/// Deletes all progress of the current account; only its name is kept.
	/// </summary>
	public static void resetCurrentAccount() {
		Accounts account = new Accounts();
		account.name = current.name;
		account.addMissingRecords();
		current = account;
		flushGameData();
	}

	private static string saveDataPath() {
		return Application.persistentDataPath + "/RallerixAccount-" + currentId + ".bin";
	}

	/// <summary>
	/// A new account, or one saved with fewer records, gets blank records for the rest. The lists
	/// start empty because XmlSerializer adds the saved records to a list it finds filled.
	/// </summary>
	private void addMissingRecords() {
		while(levels.Count < LevelMetadata.COUNT) {
			levels.Add(new LevelData());
		}
		if(game == null) game = new SpeedrunData();
		if(gameBeer == null) gameBeer = new SpeedrunData();
		if(gameHardcore == null) gameHardcore = new SpeedrunData();
		if(gameBeerHardcore == null) gameBeerHardcore = new SpeedrunData();
		zones = withAllZones(zones);
		zonesBeer = withAllZones(zonesBeer);
		zonesHardcore = withAllZones(zonesHardcore);
		zonesBeerHardcore = withAllZones(zonesBeerHardcore);
	}

	private static SpeedrunData[] withAllZones(SpeedrunData[] records) {
		SpeedrunData[] all = new SpeedrunData[LevelSelector.levelMapping.Length];
		for(int i = 0; i < all.Length; i++) {
			all[i] = records != null && i < records.Length ? records[i] : new SpeedrunData();
		}
		return all;
	}
}
