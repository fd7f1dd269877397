/// <summary>
/// Kinds of collectible, with NONE first as the default zero value.
/// </summary>
public enum CollectibleType {
    NONE,
    TAUNT,
    SPEED_CAPSULE
}
