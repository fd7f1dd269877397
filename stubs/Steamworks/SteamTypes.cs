// Stand-in for Steamworks.NET's handle, id, enum and callback-result types used by the game.
namespace Steamworks
{
    /// <summary>
    /// Plain structs that each wrap one number, plus enums and call-result structs; the enums and
    /// most result structs have fewer members than Steamworks.NET's.
    /// </summary>
    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value) { m_AppId = value; }

        public static explicit operator AppId_t(uint value) { return new AppId_t(value); }
    }

    public struct CSteamID
    {
        public ulong m_SteamID;

        public CSteamID(ulong steamID) { m_SteamID = steamID; }

        public override string ToString() { return m_SteamID.ToString(); }
    }

    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;

        public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
    }

    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;

        public SteamLeaderboard_t(ulong value) { m_SteamLeaderboard = value; }
    }

    public struct SteamLeaderboardEntries_t
    {
        public ulong m_SteamLeaderboardEntries;

        public SteamLeaderboardEntries_t(ulong value) { m_SteamLeaderboardEntries = value; }
    }

    public enum ELeaderboardSortMethod
    {
        k_ELeaderboardSortMethodAscending = 1,
        k_ELeaderboardSortMethodDescending = 2,
    }

    public enum ELeaderboardDisplayType
    {
        k_ELeaderboardDisplayTypeNumeric = 1,
        k_ELeaderboardDisplayTypeTimeMilliSeconds = 3,
    }

    public enum ELeaderboardDataRequest
    {
        k_ELeaderboardDataRequestGlobal = 0,
        k_ELeaderboardDataRequestGlobalAroundUser = 1,
        k_ELeaderboardDataRequestFriends = 2,
    }

    public enum ELeaderboardUploadScoreMethod
    {
        /// <summary>
        /// Unlike Steamworks.NET, no ForceUpdate method is defined here.
        /// </summary>
        k_ELeaderboardUploadScoreMethodKeepBest = 1,
    }

    public struct LeaderboardEntry_t
    {
        public CSteamID m_steamIDUser;
        public int m_nGlobalRank;
        public int m_nScore;
    }

    public struct LeaderboardFindResult_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public byte m_bLeaderboardFound;
    }

    public struct LeaderboardScoresDownloaded_t
    {
        public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
        public int m_cEntryCount;
    }

    public struct LeaderboardScoreUploaded_t
    {
        public byte m_bSuccess;
        public SteamLeaderboard_t m_hSteamLeaderboard;
    }
}
