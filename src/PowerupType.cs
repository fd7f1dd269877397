/// <summary>
/// Powerup kinds; NONE is zero, so a default value means no powerup.
/// </summary>
public enum PowerupType {
	NONE,
	GRAVITY,
	TELEPORT,
	SPAWNING_PLATFORM,
	SPLIT
}
