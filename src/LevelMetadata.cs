/*
 * Builds a static table of per-level records indexed by level id, each holding a display name, two
 * target times, a spawn position, an environment rotation and an optional environment override.
 * init fills the table once and pads every unassigned index with a placeholder record. It then
 * walks LevelSelector.levelMapping to stamp each mapped level with its 1-based zone, its slot in
 * that zone and links to neighbouring levels. The zone and link fields stay -1 for levels that
 * appear in no mapping row, and callers must call init before reading levels.
 */
using System;
using UnityEngine;

public class LevelMetadata
{
	/// <summary>
	/// Holds one level's data; the times are scaled in the constructor, while the zone and
	/// neighbour fields start at -1 and are filled later by calculateLevelInHubIndices.
	/// </summary>
	public class Record
	{
		public string name;

		/// <summary>
		/// Stored already multiplied by 1.25 and truncated toward zero, so it differs from the
		/// value passed to the constructor.
		/// </summary>
		public int normalTime;

		/// <summary>
		/// Derived in the constructor from the given uber time or, when that is negative, from the
		/// unscaled normal time.
		/// </summary>
		public int uberTime;

		public Vector3 position;

		public Quaternion environmentRotation;

		/// <summary>
		/// Taken from the constructor's environmentOverrideId, so it stays -1 unless init passes an
		/// override, which it does only for a few levels.
		/// </summary>
		public int environmentId = -1;

		/// <summary>
		/// 1-based zone number written by calculateLevelInHubIndices; -1 means the level sits in no
		/// mapping row.
		/// </summary>
		public int zone = -1;

		/// <summary>
		/// 1-based position within the zone's mapping row, so slot index 4 gives 5.
		/// </summary>
		public int levelInZone = -1;

		/// <summary>
		/// Copied as-is from the next slot of the same row, so it can be negative when that slot is
		/// empty.
		/// </summary>
		public int nextLevelInZone = -1;

		/// <summary>
		/// Set only when the preceding slot's id is above zero, so a level that follows an empty
		/// slot or level 0 keeps -1.
		/// </summary>
		public int previousLevelInZone = -1;

		/// <summary>
		/// Set only for slot indices 8, 9 and 10 of a row (index 8 only when another slot follows
		/// it), to 9, 11 and 10 respectively; every other level keeps -1.
		/// </summary>
		public int nextLevelToSelect = -1;

		/// <summary>
		/// Each product is cast to int, which truncates toward zero. For Broadsword (55000, 52614)
		/// the stored times are 68750 and 53666. A -1/-1 pair, as used for Dummy and Endless Mode,
		/// gives normalTime -1 and uberTime 0, because -0.92 truncates to 0.
		/// </summary>
		public Record(string name, int normalTime, int uberTime, Vector3 position, Quaternion environmentRotation, int environmentOverrideId = -1)
		{
			environmentId = environmentOverrideId;
			this.name = name;
			this.normalTime = (int)(normalTime * 1.25f);
			// The fallback reads the parameter normalTime, not the already scaled field, so Hop's
			// 5500 gives roughly 5060 rather than about 92% of its stored 6875.
			this.uberTime = ((uberTime >= 0) ? ((int)(uberTime * 1.02f)) : ((int)(normalTime * 0.91999996f)));
			this.position = position;
			this.environmentRotation = environmentRotation;
		}
	}

	/// <summary>
	/// Table size, so valid ids run from 0 to 199. Every non-negative id in
	/// LevelSelector.levelMapping must be below this, or calculateLevelInHubIndices throws
	/// IndexOutOfRangeException.
	/// </summary>
	public const int COUNT = 200;

	public const int ZONE_COUNT = 20;

	/// <summary>
	/// Index of the record that init names "Endless Mode", which is the last slot of the table.
	/// </summary>
	public const int ENDLESS_MODE_LEVEL = 199;

	/// <summary>
	/// init assigns no named record at this index, so after init it holds a Dummy placeholder.
	/// </summary>
	public const int LEVEL_SELECTOR = 118;

	/// <summary>
	/// Null until init runs; afterwards all COUNT entries are non-null.
	/// </summary>
	public static Record[] levels;

	public static int HELLIKU_GLASSES = 119;

	public static int HELLIKU_DRUNK_MODE = 60;

	public static int HELLIKU_HELLIUM = 148;

	public static int HELLIKU_F6_GESTURE = 32;

	public static int HELLIKU_HAND_OLDSCHOOL = 147;

	public static int HELLIKU_HAND_CANNON = 127;

	public static int HELLIKU_HAND_TANK = 128;

	public static int HELLIKU_HAND_GIRL = 26;

	public static string[] environments = new string[6] { "Hell1", "Hell2", "Hell3", "Hell4", "Hell5", "Hell6" };

	/// <summary>
	/// A non-null table makes every later call return at once, so records changed after the first
	/// call are never rebuilt.
	/// </summary>
	public static void init()
	{
		if (levels != null)
		{
			return;
		}
		// Entries are assigned by explicit index, so line order matters only where an index is
		// assigned twice, and the later line wins. Skipped indices are filled by the padding loop.
		levels = new Record[COUNT];
		levels[0] = new Record("Abandon All Hope", -1, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[1] = new Record("Gateway", -1, -1, new Vector3(-50f, 10.72f, 0f), Quaternion.identity);
		levels[2] = new Record("Hop", 5500, -1, new Vector3(0f, 9.66f, 0f), Quaternion.identity);
		levels[3] = new Record("Cage", 4000, -1, new Vector3(0f, 13.37f, 0f), Quaternion.Euler(0f, -126.95f, 0f));
		levels[4] = new Record("Paved", 6500, 5950, new Vector3(0f, 0.24f, 0f), Quaternion.Euler(0f, -118.2f, 0f));
		levels[5] = new Record("Over the Top", 7400, -1, new Vector3(0f, 10.49f, 0f), Quaternion.identity);
		levels[6] = new Record("The Wall", 11000, -1, new Vector3(0f, 17f, 0f), Quaternion.identity);
		levels[7] = new Record("Blink-old", 5000, -1, new Vector3(-11.9f, 12.2f, -20.7f), Quaternion.Euler(0f, 35.24f, 0f));
		levels[8] = new Record("Vladekov level", -1, -1, Vector3.zero, Quaternion.identity);
		levels[9] = new Record("Gunslinger", 6850, -1, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 107.08f, 0f));
		levels[10] = new Record("Backdoor", 6500, -1, Vector3.zero, Quaternion.identity);
		levels[11] = new Record("Too Far", 7900, 6500, Vector3.zero, Quaternion.Euler(0f, 60f, 0f));
		levels[12] = new Record("Going Under", 8000, 4800, Vector3.zero, Quaternion.Euler(0f, 60f, 0f));
		levels[21] = new Record("Flytrap Old", 4500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[23] = new Record("Extra Mile", 11100, 7500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[24] = new Record("Centrifuge", 9000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[25] = new Record("Assembly", 11600, 11200, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[26] = new Record("Knot", 7000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[27] = new Record("Charge!!!", 19000, 17000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[28] = new Record("Cookies (Work in progress)", 17000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[29] = new Record("Birdies", 10500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[30] = new Record("Bouncy Ball", 10500, -1, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 90f, 0f));
		levels[31] = new Record("Serpent", 8000, 7600, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 90f, 0f));
		levels[32] = new Record("Immortality Machine", 20000, 10000, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 0f, 0f));
		levels[33] = new Record("Comb", 12000, -1, new Vector3(0f, 20f, 0f), Quaternion.Euler(0f, 90f, 0f));
		levels[34] = new Record("Watch Tower", 10500, -1, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 90f, 0f));
		levels[35] = new Record("Barricade", 6000, -1, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 90f, 0f));
		levels[36] = new Record("Set Sails", 40000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[37] = new Record("Quidditch", 12500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[38] = new Record("The Tube", 14500, 13500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[39] = new Record("Stuntman", 13000, 12500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[40] = new Record("Abandon All Hope", 8000, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[41] = new Record("Fall Through", 8200, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[42] = new Record("Make Way", 9000, 7000, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[43] = new Record("Mine Field", 17000, 15000, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[44] = new Record("Catch Me If You Can", 19000, 15000, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[45] = new Record("Saw testing", 9000, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[46] = new Record("Head Against The Wall", 9000, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[47] = new Record("Babel", 13000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[48] = new Record("Horse Race", 16500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[49] = new Record("Memory", 9000, 8500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[50] = new Record("Fuse", 18000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[51] = new Record("Clockwork", 4500, 3500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[52] = new Record("Sticky walls", 7000, 5500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[53] = new Record("Spider", 12000, 9000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[54] = new Record("Parachute", 13000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[55] = new Record("Wall Jump", 8000, 6000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[56] = new Record("Arena", 22000, 20000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[57] = new Record("Hole in the Wall", 9500, 7500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[58] = new Record("Lamb on the Spit", 20000, 18000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[59] = new Record("Spikes testing", 20000, 18000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[60] = new Record("Patience", 17000, 9000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[61] = new Record("Labyrinth", 9200, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[63] = new Record("Jumping Jacks", 10200, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[64] = new Record("Gravity Swapper", 8000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[65] = new Record("Firestarter", 6800, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[66] = new Record("Follow Me", 12000, 9800, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[67] = new Record("Prison Escape", 8000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[68] = new Record("Trampoline", 8500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[69] = new Record("Flappier Bird", 12000, 11100, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[70] = new Record("Mid-Air", 5500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[71] = new Record("Meat Factory", 11000, 9700, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[72] = new Record("Far-fetched", 11500, 10800, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[73] = new Record("Swingers", 8000, 7800, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[74] = new Record("Under Construction", 6500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[76] = new Record("Saw Mill", 9000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[77] = new Record("Incoming", 10500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[78] = new Record("Faaaaaaal", 15000, 13000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[79] = new Record("Fan", 21500, 18300, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[80] = new Record("Move Your Body", 8500, 8000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[98] = new Record("Devils Pass", 20000, -1, new Vector3(0f, 10f, 0f), Quaternion.Euler(0f, 70f, 0f));
		levels[90] = new Record("S(A)TAN", 72000, 73000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[91] = new Record("6:6:6", 66600, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[94] = new Record("Peekaboo", 7000, 5000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[101] = new Record("Babel-Old", 12000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[102] = new Record("Split", 14000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[103] = new Record("One Way Ticket", 9500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[104] = new Record("Firecraft", 25000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[105] = new Record("Chimney Sweep", 16000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[106] = new Record("Sleigh", 20000, 19000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[107] = new Record("Dive", 11900, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[108] = new Record("Christmas Tree", 19500, -1, new Vector3(0f, 0f, 0f), Quaternion.identity);
		levels[109] = new Record("The Long Road - Old", 14000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[110] = new Record("Looong Jump", 5500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[111] = new Record("Light me", 7000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[112] = new Record("Broadsword", 55000, 52614, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[113] = new Record("Heist", 16500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[114] = new Record("In Between", 11500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[115] = new Record("Dancing", 11500, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[116] = new Record("Out Of Reach", 12000, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[117] = new Record("Dominoes", 16000, 13500, new Vector3(0f, 0f, 0f), Quaternion.identity);
		levels[119] = new Record("Farming", 32000, 31000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[120] = new Record("Make A Wish", 23000, 21000, new Vector3(0f, 12f, 0f), Quaternion.identity);
		levels[121] = new Record("Blink", 13000, 9900, new Vector3(0f, 9f, 0f), Quaternion.identity);
		levels[122] = new Record("Plumbing", 20000, 16200, new Vector3(0f, 9f, 0f), Quaternion.Euler(0f, 30f, 0f));
		levels[124] = new Record("Fall Through 2", 7000, -1, new Vector3(0f, 8f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[126] = new Record("Pyramid", 50000, 49000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[127] = new Record("Grappling Hook", 30000, 23000, new Vector3(0f, 10f, -11f), Quaternion.Euler(0f, 168.75f, 0f));
		levels[128] = new Record("Harrier", 10000, 8000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[129] = new Record("The Walk", 16000, 12000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[130] = new Record("Reload", 14000, 12500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[132] = new Record("Disco", 20000, 17000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[133] = new Record("Hill", 15000, 10000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[135] = new Record("Leviathan", 25000, 25000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[136] = new Record("Beer Heaven", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity, 4);
		levels[137] = new Record("Toilette", 15000, 11000, new Vector3(0f, -5f, 0f), Quaternion.identity);
		levels[140] = new Record("Caterpillar", 20000, 12500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[142] = new Record("Lab Rat", 30000, 26000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[143] = new Record("Crossroads", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[144] = new Record("Choice", 25000, 20000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[145] = new Record("Locksmith", 18000, 13900, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[146] = new Record("Haircut", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[147] = new Record("Guitar", 30000, 21000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[148] = new Record("Casper", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[149] = new Record("Temple", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity, 3);
		levels[150] = new Record("Playground", 21000, 19000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[151] = new Record("Faster Than Death", 19000, 16500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[152] = new Record("Hit And Fly", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[153] = new Record("Gutenberg", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[154] = new Record("High Power", 17500, 14000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[155] = new Record("Jump Of Death", 15000, 12000, new Vector3(0f, 11f, 0f), Quaternion.identity);
		levels[156] = new Record("Bouncer", 17500, 15500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[158] = new Record("Death From Above", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[159] = new Record("Firewall", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[160] = new Record("Poo", 15000, 11000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[162] = new Record("Flytrap", 7500, 5500, new Vector3(0f, 10f, 0f), Quaternion.identity);
		// Index 144 is already assigned above; this later record, with times 20000 and 18000, is
		// the one that remains.
		levels[144] = new Record("Choice", 20000, 18000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[170] = new Record("Circles", 20000, 12000, new Vector3(0f, -5f, 0f), Quaternion.identity);
		levels[172] = new Record("Bungee Jump", 11700, 8800, new Vector3(0f, -5f, 0f), Quaternion.identity);
		levels[173] = new Record("Changed My Mind", 23000, 18000, new Vector3(0f, -5f, 0f), Quaternion.identity);
		levels[174] = new Record("The Long Road", 21500, 18000, new Vector3(0f, 10f, 0f), Quaternion.identity);
		levels[199] = new Record("Endless Mode", -1, -1, new Vector3(0f, 10f, 0f), Quaternion.identity, 5);
		// Pads every index not assigned above with a "Dummy" record. This lets later code,
		// including calculateLevelInHubIndices, dereference any id below COUNT without a null
		// check.
		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i] == null)
			{
				levels[i] = new Record("Dummy", -1, -1, new Vector3(0f, 10f, 0f), Quaternion.identity);
			}
		}
		// Must run after the padding loop, because it writes into levels[id] for each mapped id,
		// and some of those ids have no named record.
		calculateLevelInHubIndices();
	}

	/// <summary>
	/// For each row i of LevelSelector.levelMapping, walks the slots in order and writes zone,
	/// levelInZone and neighbour links into the records of the ids found there; negative entries
	/// are skipped. Slots 0 to 8 that have a following slot get nextLevelInZone and, where valid,
	/// previousLevelInZone. Slot 9 gets only previousLevelInZone, and slot 10 gets neither. An id
	/// that appears in several slots keeps the values of its last occurrence.
	/// </summary>
	private static void calculateLevelInHubIndices()
	{
		for (int i = 0; i < LevelSelector.levelMapping.Length; i++)
		{
			int slotCount = LevelSelector.levelMapping[i].Length;
			// Reset for each row, so previous links never cross from one row into the next.
			int previousLevelId = -1;
			for (int j = 0; j < slotCount; j++)
			{
				int levelId = LevelSelector.levelMapping[i][j];
				if (levelId >= 0)
				{
					// Row index 2 with slot index 4 becomes zone 3, levelInZone 5.
					levels[levelId].zone = i + 1;
					levels[levelId].levelInZone = j + 1;
					// The j < 9 cap stops next links after slot index 8, leaving slots 9 and 10 to
					// the branches below. A row's last slot below index 9 matches no branch and
					// gets only zone and levelInZone.
					if (j + 1 < slotCount && j < 9)
					{
						levels[levelId].nextLevelInZone = LevelSelector.levelMapping[i][j + 1];
						// The > 0 test rejects both empty slots and level id 0 as a predecessor.
						if (previousLevelId > 0)
						{
							levels[levelId].previousLevelInZone = previousLevelId;
						}
						if (j == 8)
						{
							levels[levelId].nextLevelToSelect = 9;
						}
					}
					else if (j == 9)
					{
						if (previousLevelId > 0)
						{
							levels[levelId].previousLevelInZone = previousLevelId;
						}
						levels[levelId].nextLevelToSelect = 11;
					}
					else if (j == 10)
					{
						levels[levelId].nextLevelToSelect = 10;
					}
				}
				// Updated even for negative entries, which breaks the previous link across an
				// empty slot. For a row {40, 41, -1, 42}, level 41 gets previous 40 and next -1,
				// while level 42 keeps previous -1.
				previousLevelId = levelId;
			}
		}
	}
}
