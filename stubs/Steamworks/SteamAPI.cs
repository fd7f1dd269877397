// Stand-in for Steamworks.NET's SteamAPI, CallResult<T>, SteamUserStats, SteamUser and SteamFriends:
// an in-memory Steam client with one local user, leaderboards (find or create, upload keeping the
// best score, download global / around the user / friends with global ranks), achievements and
// stats, and persona names. Each asynchronous call completes at once; its CallResult callback runs
// on the next SteamAPI.RunCallbacks (SteamManager calls it every frame).
//
// Licence gate: SteamAPI.RestartAppIfNecessary ALWAYS returns true, as Steam does when a game is
// started outside the Steam client (Steam relaunches it), so DemoStartup quits there. Nothing may
// bypass this; runs and tests begin behind it.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        private static ulong nextCall = 1;
        private static readonly Dictionary<ulong, object> completed = new Dictionary<ulong, object>();
        private static readonly List<CallResult> waiting = new List<CallResult>();

        /// The launch licence gate: always true (relaunch through Steam).
        public static bool RestartAppIfNecessary(AppId_t unOwnAppID)
        {
            return true;
        }

        public static bool Init()
        {
            return true;
        }

        /// Delivers the completed results of the calls whose CallResult was set before this run;
        /// calls made by those callbacks are delivered on the next run.
        public static void RunCallbacks()
        {
            foreach (CallResult callResult in waiting.ToArray()) {
                object result;
                if (!completed.TryGetValue(callResult.handle, out result)) continue;
                waiting.Remove(callResult);
                completed.Remove(callResult.handle);
                callResult.dispatch(result);
            }
        }

        internal static SteamAPICall_t complete(object result)
        {
            ulong handle = nextCall++;
            completed[handle] = result;
            return new SteamAPICall_t(handle);
        }

        internal static void wait(CallResult callResult)
        {
            if (!waiting.Contains(callResult)) waiting.Add(callResult);
        }

        internal static void clearCalls()
        {
            completed.Clear();
            waiting.Clear();
        }
    }

    public abstract class CallResult
    {
        internal ulong handle;

        internal abstract void dispatch(object result);
    }

    public sealed class CallResult<T> : CallResult
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private readonly APIDispatchDelegate func;

        public CallResult(APIDispatchDelegate func = null)
        {
            this.func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T>(func);
        }

        /// Waits for the call's result; a later Set replaces the call waited for.
        public void Set(SteamAPICall_t hAPICall)
        {
            handle = hAPICall.m_SteamAPICall;
            SteamAPI.wait(this);
        }

        internal override void dispatch(object result)
        {
            if (func != null) func((T)result, false);
        }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            return new CSteamID(SteamStandIn.LOCAL_STEAM_ID);
        }
    }

    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            return SteamStandIn.LOCAL_PERSONA_NAME;
        }

        /// As Steam: "[unknown]" for a user whose name the client does not have.
        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            if (steamIDFriend.m_SteamID == SteamStandIn.LOCAL_STEAM_ID) return SteamStandIn.LOCAL_PERSONA_NAME;
            string name;
            return SteamStandIn.personaNames.TryGetValue(steamIDFriend.m_SteamID, out name) ? name : "[unknown]";
        }

        /// False: every name is already known here, so nothing has to be fetched.
        public static bool RequestUserInformation(CSteamID steamIDUser, bool bRequireNameOnly)
        {
            return false;
        }
    }

    public static class SteamUserStats
    {
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            SteamStandIn.achievements.TryGetValue(pchName, out pbAchieved);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            SteamStandIn.achievements[pchName] = true;
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            SteamStandIn.stats.TryGetValue(pchName, out pData);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            SteamStandIn.stats[pchName] = nData;
            return true;
        }

        /// Achievements and stats are kept as soon as they are set, so storing always succeeds.
        public static bool StoreStats()
        {
            return true;
        }

        public static SteamAPICall_t FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType)
        {
            SteamStandIn.Board board = SteamStandIn.findOrCreate(pchLeaderboardName, eLeaderboardSortMethod);
            return SteamAPI.complete(new LeaderboardFindResult_t {
                m_hSteamLeaderboard = new SteamLeaderboard_t(board.handle),
                m_bLeaderboardFound = 1
            });
        }

        /// Keep-best: an existing entry of the user is replaced only by a better score (lower when
        /// ascending, higher when descending); a replaced entry counts as uploaded now for ties.
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            SteamStandIn.Board board = SteamStandIn.board(hSteamLeaderboard.m_SteamLeaderboard);
            if (board == null) return SteamAPI.complete(new LeaderboardScoreUploaded_t { m_bSuccess = 0, m_hSteamLeaderboard = hSteamLeaderboard });
            int[] details = new int[cScoreDetailsCount];
            if (cScoreDetailsCount > 0) System.Array.Copy(pScoreDetails, details, cScoreDetailsCount);
            board.put(SteamStandIn.LOCAL_STEAM_ID, nScore, details, true);
            return SteamAPI.complete(new LeaderboardScoreUploaded_t { m_bSuccess = 1, m_hSteamLeaderboard = hSteamLeaderboard });
        }

        /// Global: ranks nRangeStart..nRangeEnd. Around the user: the user's rank plus the range
        /// (nothing when the user has no entry). Friends: the user's and friends' entries, range
        /// ignored. Entries keep their global ranks.
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            SteamStandIn.Board board = SteamStandIn.board(hSteamLeaderboard.m_SteamLeaderboard);
            List<SteamStandIn.Entry> ranked = board.ranked();
            List<LeaderboardEntry_t> result = new List<LeaderboardEntry_t>();
            int from = 0, to = -1;
            if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal) {
                from = nRangeStart - 1;
                to = nRangeEnd - 1;
            } else if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser) {
                int user = ranked.FindIndex(e => e.steamId == SteamStandIn.LOCAL_STEAM_ID);
                if (user >= 0) {
                    from = user + nRangeStart;
                    to = user + nRangeEnd;
                }
            } else {
                from = 0;
                to = ranked.Count - 1;
            }
            List<int[]> details = new List<int[]>();
            for (int i = System.Math.Max(from, 0); i <= to && i < ranked.Count; i++) {
                SteamStandIn.Entry e = ranked[i];
                if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends
                    && e.steamId != SteamStandIn.LOCAL_STEAM_ID && !SteamStandIn.friends.Contains(e.steamId)) continue;
                result.Add(new LeaderboardEntry_t { m_steamIDUser = new CSteamID(e.steamId), m_nGlobalRank = i + 1, m_nScore = e.score });
                details.Add(e.details);
            }
            ulong entriesHandle = SteamStandIn.storeDownload(result, details);
            return SteamAPI.complete(new LeaderboardScoresDownloaded_t {
                m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t(entriesHandle),
                m_cEntryCount = result.Count
            });
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            SteamStandIn.Download download;
            if (!SteamStandIn.downloads.TryGetValue(hSteamLeaderboardEntries.m_SteamLeaderboardEntries, out download)
                || index < 0 || index >= download.entries.Count) {
                pLeaderboardEntry = default(LeaderboardEntry_t);
                return false;
            }
            pLeaderboardEntry = download.entries[index];
            int[] details = download.details[index];
            if (pDetails != null)
                System.Array.Copy(details, pDetails, System.Math.Min(details.Length, System.Math.Min(cDetailsMax, pDetails.Length)));
            return true;
        }
    }
}
