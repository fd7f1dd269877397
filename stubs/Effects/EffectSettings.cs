// Stand-in for the particle effects pack's EffectSettings component and its CollisionInfo: the pack
// hands a collision to the effect's own listeners; no listener of the pack is part of the game, so
// the handler has nothing to pass it to.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    public void OnCollisionHandler(CollisionInfo collisionInfo)
    {
    }
}

public class CollisionInfo
{
}
