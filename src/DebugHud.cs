/*
 * Compile-time debug switches and hook methods. Every hook body is empty, and isCapturingMouse
 * always returns false.
 */
using UnityEngine;
using Rewired;

public static class DebugHud
{
    
    /// <summary>
    /// These are const, so checks against them are resolved when compiling.
    /// </summary>
    public const bool debugAudioVisualEditorActive = false;

    public const bool disableMovementEasterEggs = true;
    public const bool debugDisableCameraEffects = false;
    public const bool debugDecalsDisabled = false;
    public const bool debugFeedbackActive = false;
    public const bool debugDisableMetalSign = false;

    public const bool debugDrawLines = false;

    public const bool disableRegularHud = false;

    public const bool showShootingDebug = false;
    public const bool debugLightningMode = false;

    /// <summary>
    /// A value of 1 means normal game speed.
    /// </summary>
    public const float modifiedTimescale = 1.0f;
    public const float frozenTime = 0.0f;

    public const bool flyMode = false;
    
    public static void init()
    {
    }

    public static void performUpdate()
    {
    }

    public static bool isCapturingMouse()
    {
        return false;
    }

    public static void draw(MonoBehaviour referenceForWebRequests)
    {
    }

    public static void performPostRender()
    {
    }
}
