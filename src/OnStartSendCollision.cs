/*
 * Finds the nearest EffectSettings by searching each ancestor's children, walking upward from the
 * parent, and sends it an empty CollisionInfo on Start and again on each later re-enable.
 */
using UnityEngine;

public class OnStartSendCollision : MonoBehaviour {

    EffectSettings effectSettings;
    bool isInitialized;

    void GetEffectSettingsComponent(Transform tr)
    {
        // The search starts at the parent and climbs one level per recursive call, stopping at the
        // first hit or at the root.
        Transform parentTransform = tr.parent;
        if (parentTransform != null)
        {
            effectSettings = parentTransform.GetComponentInChildren<EffectSettings>();
            if (effectSettings == null)
                GetEffectSettingsComponent(parentTransform.transform);
        }
    }

    void Start()
    {
        GetEffectSettingsComponent(transform);
        effectSettings.OnCollisionHandler(new CollisionInfo());
        isInitialized = true;
    }

    void OnEnable ()
    {
        // The flag skips the first OnEnable, which Unity runs before Start, while effectSettings
        // is not yet found.
        if (isInitialized)
            effectSettings.OnCollisionHandler(new CollisionInfo());
    }
}
