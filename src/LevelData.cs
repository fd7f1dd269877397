/// <summary>
/// The player's record for one level, kept in Accounts.current.levels. A class, because callers
/// change the record they fetched from the list in place. -1 scores and tier mean none yet.
/// </summary>
public class LevelData {
	public int score = -1;
	public int lastScore = -1;
	public bool finished;
	public int skullWonTier = -1;
	public bool tauntFound;
	/// <summary>
	/// Bit 0 records the helliku ritual of the level.
	/// </summary>
	public int tauntExtended;
	public bool peakFound;
	public int timesStarted;
	public int timesFinished;
	public int timesDied;
	public int timesReset;
}
