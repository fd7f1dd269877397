using Steamworks;

// A struct to hold some basic info about the score
public struct SteamScore {
    public CSteamID id;
    /// <summary>
    /// As a value type, a default entry reports zero for time and place.
    /// </summary>
    public int time;
    public int place;
}
