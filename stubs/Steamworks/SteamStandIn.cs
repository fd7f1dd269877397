// Stand-in for the Steam servers behind Steamworks.NET: the in-memory data of SteamAPI.cs (the local
// user, leaderboards, achievements, stats, other users' persona names and friends) and the hooks that
// tests use to put other users' entries on a board and to start from an empty Steam.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamStandIn
    {
        public const ulong LOCAL_STEAM_ID = 76561197960265729UL;
        public const string LOCAL_PERSONA_NAME = "Player";

        internal class Entry
        {
            public ulong steamId;
            public int score;
            public int[] details;
            public long order;
        }

        internal class Board
        {
            public ulong handle;
            public string name;
            public ELeaderboardSortMethod sortMethod;
            public readonly List<Entry> entries = new List<Entry>();

            /// Puts the user's score on the board; keepBest keeps an existing better or equal score.
            public void put(ulong steamId, int score, int[] details, bool keepBest)
            {
                Entry entry = entries.Find(e => e.steamId == steamId);
                if (entry != null && keepBest && !better(score, entry.score)) return;
                if (entry == null) {
                    entry = new Entry { steamId = steamId };
                    entries.Add(entry);
                }
                entry.score = score;
                entry.details = details;
                entry.order = nextOrder++;
            }

            /// Best first; equal scores in the order they were uploaded.
            public List<Entry> ranked()
            {
                List<Entry> list = new List<Entry>(entries);
                list.Sort((a, b) => a.score != b.score ? (better(a.score, b.score) ? -1 : 1) : a.order.CompareTo(b.order));
                return list;
            }

            private bool better(int score, int than)
            {
                return sortMethod == ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending ? score < than : score > than;
            }
        }

        internal class Download
        {
            public List<LeaderboardEntry_t> entries;
            public List<int[]> details;
        }

        private static long nextOrder;
        private static ulong nextDownload = 1;
        private static readonly List<Board> boards = new List<Board>();
        internal static readonly Dictionary<ulong, Download> downloads = new Dictionary<ulong, Download>();
        internal static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        internal static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        internal static readonly Dictionary<ulong, string> personaNames = new Dictionary<ulong, string>();
        internal static readonly HashSet<ulong> friends = new HashSet<ulong>();

        /// Test hook: puts another user's score on a board (created with sortMethod if missing),
        /// replacing that user's entry, with the user's persona name and whether they are a friend
        /// of the local user.
        public static void AddLeaderboardEntry(string leaderboardName, ELeaderboardSortMethod sortMethod, ulong steamId, string personaName, int score, bool isFriend)
        {
            findOrCreate(leaderboardName, sortMethod).put(steamId, score, new int[0], false);
            personaNames[steamId] = personaName;
            if (isFriend) friends.Add(steamId);
        }

        /// Test hook: an empty Steam: no boards, achievements, stats, other users or pending calls.
        public static void Reset()
        {
            boards.Clear();
            downloads.Clear();
            achievements.Clear();
            stats.Clear();
            personaNames.Clear();
            friends.Clear();
            SteamAPI.clearCalls();
        }

        internal static Board findOrCreate(string name, ELeaderboardSortMethod sortMethod)
        {
            Board board = boards.Find(b => b.name == name);
            if (board == null) {
                board = new Board { handle = (ulong)boards.Count + 1, name = name, sortMethod = sortMethod };
                boards.Add(board);
            }
            return board;
        }

        internal static Board board(ulong handle)
        {
            return boards.Find(b => b.handle == handle);
        }

        internal static ulong storeDownload(List<LeaderboardEntry_t> entries, List<int[]> details)
        {
            ulong handle = nextDownload++;
            downloads[handle] = new Download { entries = entries, details = details };
            return handle;
        }
    }
}
