using Steamworks;

public static class Startup {

	/// <summary>
	/// Steam is used when the Steam client could be reached (SteamManager starts the Steam API).
	/// </summary>
	public static bool isSteamEnabled() {
		return SteamManager.Initialized;
	}
}
