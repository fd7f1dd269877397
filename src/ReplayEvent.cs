/*
 * Kinds of event a replay records, from firing and pickups to landing and jumping.
 */
using UnityEngine;

public enum ReplayEvent {
    FIRE1,
    FIRE2,
    GRAVITY_POWER,
    PICKUP,
	PICKUP_PROJECTILE,
	TRIGGER,
	RING_TRIGGER,
	GHOST_PLATFORM_DESTROY,
	SPAWNED_PLATFORM_DESTROY,
	CRACKED_DESTROY,
	ON_LAND,
	ON_JUMP
}
