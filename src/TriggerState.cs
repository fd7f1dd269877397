/// <summary>
/// Three trigger states; INACTIVE is zero, so it is the default.
/// </summary>
public enum TriggerState {INACTIVE, ACTIVE, TRIGGERED}
