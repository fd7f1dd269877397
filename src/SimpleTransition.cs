/*
 * Draws a full-screen colored fade over the GUI. startOutro fades the overlay in over 0.8 seconds
 * and startIntro fades it out over 0.4 seconds. draw, called during the GUI pass, works out the
 * current alpha from whichever timestamp is set. init must run before draw so that the white
 * texture exists. The query methods let callers wait for a fade to finish and tell which fade ran
 * last.
 */
using UnityEngine;

public class SimpleTransition {
    private const float DURATION_OUTRO = 0.8f;
    private const float DURATION_INTRO = 0.4f;

    //set this to not use the dynamic gui
    private static Rect fullscreenRect = new Rect(0, 0, 1920, 1080);

    private static Color baseColor;
    /// <summary>
    /// A negative timestamp means that fade is not running, and draw then keeps the base color's
    /// own alpha.
    /// </summary>
    private static float introTimestamp = -1000;
    private static float outroTimestamp = -1000;

    private static Texture2D whiteTexture;

    private static void drawRect(Rect position, Color color) {
        if (Event.current.type == EventType.Repaint) {
            Texture2D texture = GUI.skin.box.normal.background;
            Color savedColor = GUI.color;
            GUI.color = color;
            GUI.skin.box.normal.background = whiteTexture;
            GUI.Box(position, string.Empty);
            GUI.color = savedColor;
            GUI.skin.box.normal.background = texture;
        }
    }

    public static void init() {
        if (whiteTexture == null) {
            whiteTexture = new Texture2D(1, 1);
            whiteTexture.SetPixel (0,0,Color.white);
            whiteTexture.Apply();
        }
    }

    public static void draw() {
        RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
        
        Color curColor = baseColor;

        // If the outro started at 10 s and it is now 10.4 s, alpha = 0.4 / 0.8 = 0.5; it reaches 1
        // at 10.8 s and then stays opaque.
        if (outroTimestamp >= 0) {
            curColor.a = Mathf.Clamp01((Time.unscaledTime - outroTimestamp) / DURATION_OUTRO);
        }
        if (introTimestamp >= 0) {
            curColor.a = 1f - Mathf.Clamp01((Time.unscaledTime - introTimestamp) / DURATION_INTRO);
        }

        drawRect(fullscreenRect, curColor);

        RallerixUI.unstashMatrix();
    }

    public static void startIntro(Color? color = null) {
        if (color != null) baseColor = color.Value;
        introTimestamp = Time.unscaledTime;
        outroTimestamp = -10000;
    }

    public static void startOutro(Color? color = null) {
        if (color != null) baseColor = color.Value;
        outroTimestamp = Time.unscaledTime;
        introTimestamp = -10000;
    }

    public static bool inProgress() {
        // The negative sentinels make the difference huge, so only a fade started within its own
        // duration counts as in progress.
        return (Time.unscaledTime - introTimestamp <= DURATION_INTRO) || (Time.unscaledTime - outroTimestamp <= DURATION_OUTRO);
    }

    public static bool waitingForIntro() {
        // True once an outro has finished, while the overlay still covers the screen.
        return (!inProgress() && outroTimestamp >= 0);
    }

    public static bool waitingForOutro() {
        return (!inProgress() && introTimestamp >= 0);
    }
}
