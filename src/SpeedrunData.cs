/// <summary>
/// The player's record for one kind of speedrun, kept in the account. A class, because
/// Speedrun.saveSpeedrunData changes the record it fetched in place. -1 scores mean none yet.
/// </summary>
public class SpeedrunData {
	public int score = -1;
	public int lastScore = -1;
	public bool finished;
	public int timesFinished;
}
