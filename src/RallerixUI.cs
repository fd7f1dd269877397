/*
 * Immediate-mode GUI helpers that lay out widgets in a 1920x1080 reference space and map it onto
 * the real screen through cached GUI matrices. Each control takes a control ID and branches on the
 * event type for that ID. On Repaint it draws sprites through the Psd helper classes and plays a
 * hover sound from per-control UIElementInfo state. On MouseDown it hit-tests GameCursor.position,
 * which stashAndReplaceMatrix converts into the same space as the active matrix. Shared static
 * state covers the interactive switch, the matrices (rebuilt only when the screen size changes),
 * one stashed matrix/cursor pair and a reused label buffer. init must run before the matrices or
 * Psd sprites are used, and each stashAndReplaceMatrix call must be paired with unstashMatrix.
 */
using System.Text;
using Rewired;
using UnityEngine;

public class RallerixUI
{
    /// <summary>
    /// Hex colour strings inserted verbatim into rich-text color tags by label.
    /// </summary>
    public const string ColorStandard = "#debd95";
    public const string ColorHighlight = "#fdb55e";
    public const string ColorQuiet = "#ee9d75";

    /// <summary>
    /// Passed to label's rich-text size tag in reference units; the active GUI matrix scales them
    /// along with everything else.
    /// </summary>
    public const int FontSizeStandard = 24;
    public const int FontSizeStandardSmaller = 18;
    public const int FontSizeStandardBigger = 30;

    /// <summary>
    /// Ensures GUI.skin.font is assigned only on the first initFont call.
    /// </summary>
    private static bool fontSet = false;
    private static bool _interactive = true;

    /// <summary>
    /// Each matrix maps the 1920x1080 reference layout to screen pixels; recalculateMatrices
    /// rebuilds them whenever the screen size changes.
    /// </summary>
    public static Matrix4x4 stretch;
    public static Matrix4x4 responsiveTopLeft;
    public static Matrix4x4 responsiveTopCenter;
    public static Matrix4x4 responsiveTopRight;
    public static Matrix4x4 responsiveMiddleLeft;
    public static Matrix4x4 responsiveMiddleCenter;
    public static Matrix4x4 responsiveMiddleRight;
    public static Matrix4x4 responsiveBottomLeft;
    public static Matrix4x4 responsiveBottomCenter;
    public static Matrix4x4 responsiveBottomRight;
    public static Matrix4x4 responsiveZoomMiddleCenter;
    public static Matrix4x4 responsiveMiddleCenterInverse;

    /// <summary>
    /// Starting at -1 means the first recalculateMatrices call never matches the screen size, so it
    /// always computes.
    /// </summary>
    private static int lastScreenWidth = -1;
    private static int lastScreenHeight = -1;

    /// <summary>
    /// A single slot for the GUI matrix and cursor in effect before stashAndReplaceMatrix;
    /// unstashMatrix restores them, and stashDebugCounter tracks the nesting depth for the editor
    /// check.
    /// </summary>
    private static Matrix4x4 stashedMatrix = Matrix4x4.identity;
    private static Vector2 stashedCursor = Vector2.zero;
    private static int stashDebugCounter = 0;

    /// <summary>
    /// Button text colours; for ButtonType.Flashing the text blends between the normal and
    /// highlight colours.
    /// </summary>
    private static Color BUTTON_NORMAL_COLOR = new Color(247f / 255f, 175f / 255f, 106f / 255f, 1f);
    private static Color BUTTON_HIGHLIGHT_COLOR = new Color(255f / 255f, 224f / 255f, 169f / 255f, 1f);
    private static Color BUTTON_NORMAL_DISABLED_COLOR = new Color(220f / 255f, 220f / 255f, 220f / 255f, 1f);

    /// <summary>
    /// Indices as reported by Event.button; buttonAdv returns one of these, or -1.
    /// </summary>
    public static int LEFT_MOUSE_BUTTON = 0;
    public static int RIGHT_MOUSE_BUTTON = 1;
    public static int MIDDLE_MOUSE_BUTTON = 2;

    /// <summary>
    /// Flags OR'd into slider's return value.
    /// </summary>
    public static int SLIDER_CHANGED_BIT = 0b0001;
    public static int SLIDER_ACTIVE_BIT  = 0b0010;
    
    /// <summary>
    /// Reused to build rich-text strings without a new builder per label. Max capacity is 2048, so
    /// text that would grow the buffer beyond that makes Append throw ArgumentOutOfRangeException.
    /// </summary>
    private static StringBuilder labelBuffer = new StringBuilder(2048, 2048);

    private static Texture2D quadTexture;

    /// <summary>
    /// Only the first font given is applied; later calls are ignored, even with a different font.
    /// </summary>
    public static void initFont(Font font)
    {
        if (!fontSet)
        {
            GUI.skin.font = font;
            fontSet = true;
        }
    }

    /// <summary>
    /// Matrices are computed first, then each Psd sprite class is initialised.
    /// </summary>
    public static void init()
    {
        recalculateMatrices();
        ButtonPsd   .init();
        SliderPsd   .init();
        CheckboxPsd .init();
        ListPsd     .init();
        CrosshairSelectorPsd .init();
        CrosshairPsd.init();
    }

    // When interactive is off, none of the RallerixUI elements react to clicks until it is turned back on.
    public static bool interactive
    {
        get { return _interactive; }
        // In the editor, assigning the value already held logs an error, so callers treat each
        // assignment as a toggle; the assignment happens either way.
        set
        {
            if (_interactive == value && Application.isEditor) 
                Debug.LogError("Setting the interactive to the same value. You have a bug!");
            
            _interactive = value;
        }
    }

    /// <summary>
    /// Returns early when the size is unchanged, which keeps per-frame calls cheap. The fields only
    /// change when this runs, so after a resize they hold the old size until the next call. The
    /// inverse is taken last so it comes from the freshly built middle-center matrix.
    /// </summary>
    public static void recalculateMatrices()
    {
        if (lastScreenWidth == Screen.width && lastScreenHeight == Screen.height)
            return;

        lastScreenWidth = Screen.width;
        lastScreenHeight = Screen.height;
        stretch = stretchedMatrix();
        responsiveTopLeft = responsiveMatrix(0f, 0f, 0, 0);
        responsiveTopCenter = responsiveMatrix(0.5f, 0f, 0, 0);
        responsiveTopRight = responsiveMatrix(1f, 0f, 0, 0);
        responsiveMiddleLeft = responsiveMatrix(0f, 0.5f, 0, 0);
        responsiveMiddleCenter = responsiveMatrix(0.5f, 0.5f, 0, 0);
        responsiveMiddleRight = responsiveMatrix(1f, 0.5f, 0, 0);
        responsiveBottomLeft = responsiveMatrix(0f, 1f, 0, 0);
        responsiveBottomCenter = responsiveMatrix(0.5f, 1f, 0, 0);
        responsiveBottomRight = responsiveMatrix(1f, 1f, 0, 0);
        responsiveZoomMiddleCenter = responsiveZoomMatrix(0.5f, 0.5f);
        responsiveMiddleCenterInverse = responsiveMiddleCenter.inverse;
    }

    /// <summary>
    /// Uniform scale fitting the whole layout on screen, with leftover space split by attachment (0
    /// = left/top, 1 = right/bottom). Example: at 2560x1080, scaleX≈1.333, scaleY=1, scale=1,
    /// spaceX≈640; attachmentX 0.5 gives posX 320, centring the layout between 320 px margins.
    /// Offsets are in reference units and are multiplied by scale.
    /// </summary>
    public static Matrix4x4 responsiveMatrix(float attachmentX = 0.5f, float attachmentY = 0.5f, float offsetX = 0, float offsetY = 0)
    {
        var scaleX = Screen.width / 1920f;
        var scaleY = Screen.height / 1080f;
        var scale = Mathf.Min(scaleX, scaleY);
        
        var spaceX = (scaleX - scale) * 1920f;
        var spaceY = (scaleY - scale) * 1080f;

        var posX = (spaceX * attachmentX) + offsetX * scale;
        var posY = (spaceY * attachmentY) + offsetY * scale;
        return Matrix4x4.TRS(new Vector3(posX, posY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    /// <summary>
    /// Takes Max instead, so the layout covers the screen and overflows one axis, giving negative
    /// space. Example: at 2560x1080, scale≈1.333 and spaceY=(1-1.333)*1080=-360; attachmentY 0.5
    /// gives posY -180, so the 1440-tall layout is cropped by 180 px at top and bottom.
    /// </summary>
    public static Matrix4x4 responsiveZoomMatrix(float attachmentX = 0.5f, float attachmentY = 0.5f, float offsetX = 0, float offsetY = 0)
    {
        var scaleX = Screen.width / 1920f;
        var scaleY = Screen.height / 1080f;
        var scale = Mathf.Max(scaleX, scaleY);

        var spaceX = (scaleX - scale) * 1920f;
        var spaceY = (scaleY - scale) * 1080f;

        var posX = (spaceX * attachmentX) + offsetX * scale;
        var posY = (spaceY * attachmentY) + offsetY * scale;
        return Matrix4x4.TRS(new Vector3(posX, posY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    /// <summary>
    /// Scales x and y independently to fill the screen exactly, distorting the aspect whenever the
    /// screen is not 16:9.
    /// </summary>
    public static Matrix4x4 stretchedMatrix()
    {
        var scaleX = Screen.width / 1920f;
        var scaleY = Screen.height / 1080f;

        return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1));
    }

    /// <summary>
    /// Height always fills the screen; width uses the smaller scale and is shifted into the spare
    /// horizontal space by attachmentX.
    /// </summary>
    public static Matrix4x4 responsiveStretchedVertically(float attachmentX = 0.5f, float offsetX = 0f)
    {
        var scaleX = Screen.width / 1920f;
        var scaleY = Screen.height / 1080f;

        var scaleMin = Mathf.Min(scaleX, scaleY);

        var spaceX = (scaleX - scaleMin) * 1920f;

        var posX = spaceX * attachmentX + offsetX * scaleMin;

        return Matrix4x4.TRS(new Vector3(posX, 0, 0), Quaternion.identity, new Vector3(scaleMin, scaleY, 1));
    }

    /// <summary>
    /// Width always fills the screen; height uses the smaller scale and is shifted into the spare
    /// vertical space by attachmentY.
    /// </summary>
    public static Matrix4x4 responsiveStretchedHorizontally(float attachmentY = 0.5f, float offsetY = 0f)
    {
        var scaleX = Screen.width / 1920f;
        var scaleY = Screen.height / 1080f;

        var scaleMin = Mathf.Min(scaleX, scaleY);

        var spaceY = (scaleY - scaleMin) * 1080f;

        var posY = spaceY * attachmentY + offsetY * scaleMin;

        return Matrix4x4.TRS(new Vector3(0, posY, 0), Quaternion.identity, new Vector3(scaleX, scaleMin, 1));
    }

    /// <summary>
    /// Holds one level only, so a nested call overwrites the previous stash. Each call must be
    /// matched by unstashMatrix before the next.
    /// </summary>
    public static void stashAndReplaceMatrix(Matrix4x4 transform)
    {
        stashedMatrix = GUI.matrix;
        stashedCursor = GameCursor.position;
        GUI.matrix = transform;
        
        if (Application.isEditor && stashDebugCounter > 1)
            Debug.LogError("stashAndReplaceMatrix can only go one level deep. You have a bug!");
        
        stashDebugCounter++;
        // Maps the device cursor through the inverse matrix so GameCursor.position lies in the
        // same space as the Rects passed to the controls, letting Contains checks line up with
        // what is drawn.
        GameCursor.position = transform.inverse.MultiplyPoint3x4(new Vector3(GameCursor.positionDevice.x, GameCursor.positionDevice.y, 0));
    }

    /// <summary>
    /// Restores both the matrix and the cursor space, undoing the most recent
    /// stashAndReplaceMatrix.
    /// </summary>
    public static void unstashMatrix()
    {
        GUI.matrix = stashedMatrix;
        GameCursor.position = stashedCursor;
        stashDebugCounter--;
    }

    // THis returns true when clicked on
    public static bool areaButton(bool inArea)
    {
        // GetControlID must be called in the same order on every event so IDs match across Layout,
        // Repaint and mouse passes.
        var id = GUIUtility.GetControlID(FocusType.Passive);

        var buttonEvent = Event.current.GetTypeForControl(id);
        var clicked = false;
        
        // The caller supplies the hit test. Only the left button counts, and using the event turns
        // it into EventType.Used, so later controls in this pass do not react to it.
        if (interactive && buttonEvent == EventType.MouseDown && Event.current.button == LEFT_MOUSE_BUTTON && inArea)
        {
            clicked = true;
            GUI.changed = true;
            Event.current.Use();        
        }

        return clicked;
    }

    public static bool button(Rect location, string title, ButtonType buttonType = ButtonType.Normal, int fontSize = 26, string hint = "")
    {
        // Only a left click returns true. Right and middle clicks are still consumed by buttonAdv.
        return buttonAdv(location, title, buttonType, fontSize, hint) == LEFT_MOUSE_BUTTON;
    }

    /// <summary>
    /// Returns the Event.button of a click inside the sprite's normal rect, or -1, which is also
    /// the result on every Repaint. Disabled blocks clicks; DisabledClicksEnabled looks disabled
    /// but still reports clicks.
    /// </summary>
    public static int buttonAdv(Rect location, string title, ButtonType buttonType = ButtonType.Normal, int fontSize = 26, string hint = "")
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var pressedButton = -1;
        // The hit rect is the sprite's normal_rect shifted to location, not location itself.
        var normalRect = new Rect(location.min + ButtonPsd.normal_rect.min, ButtonPsd.normal_rect.size);

        if (buttonEvent == EventType.Repaint)
        {
            var inArea = normalRect.Contains(GameCursor.position);
            var info = (UIElementInfo)GUIUtility.GetStateObject(typeof(UIElementInfo), id);
            // The hover sound plays once when the cursor enters, using the previous Repaint's
            // hover flag stored per control ID.
            if (!info.wasHovered && inArea)
                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);

            info.wasHovered = inArea;

            // Hover art requires no hot control, so while a slider is dragged no button
            // highlights.
            if (interactive && GUIUtility.hotControl == 0 && inArea)
            {
                if (buttonType == ButtonType.Selected)
                    ButtonPsd.draw_hoverSelected(location.min.x, location.min.y);
                else if (buttonType == ButtonType.Disabled || buttonType == ButtonType.DisabledClicksEnabled)
                    ButtonPsd.draw_hoverDisabled(location.min.x, location.min.y);
                else
                    ButtonPsd.draw_hover(location.min.x, location.min.y);
            }
            else
            {
                if (buttonType == ButtonType.Selected)
                    ButtonPsd.draw_normalSelected(location.min.x, location.min.y);
                else if (buttonType == ButtonType.Disabled || buttonType == ButtonType.DisabledClicksEnabled)
                    ButtonPsd.draw_normalDisabled(location.min.x, location.min.y);
                else
                    ButtonPsd.draw_normal(location.min.x, location.min.y);
            }

            // Oscillates between 0 and 1 at 4 rad/s, a period of about 1.57 s. An alpha of 1 gives
            // the normal colour and 0 the highlight; other types stay at 1.
            var alpha = buttonType == ButtonType.Flashing ? Mathf.Sin(Time.unscaledTime * 4f) * 0.5f + 0.5f : 1;
            var textColor = BUTTON_NORMAL_COLOR * alpha + BUTTON_HIGHLIGHT_COLOR * (1 - alpha);
            var outlineColor = "#231100";

            if (buttonType == ButtonType.Disabled || buttonType == ButtonType.DisabledClicksEnabled)
            {
                textColor = BUTTON_NORMAL_DISABLED_COLOR;
                outlineColor = "#151515";
            }

            // Titles over 15 characters shrink to 80%: size 26 becomes (int)20.8 = 20. The text
            // sits 4 units above the rect centre.
            label(normalRect.moveRect(0, -4), title, title.Length > 15 ? (int)(fontSize * 0.8f) : fontSize, TextAnchor.MiddleCenter, UnityUtils.ColorToHex(textColor), outlineColor);

            // The hint appears only while hovered. Example: "Jump/Shoot" (10 chars) becomes
            // "Jump/Sho..", then "[Jump/Sho..]". Only the local parameter changes.
            if (hint != string.Empty && inArea)
            {
                if (hint.Length > 8)
                    hint = hint.Substring(0, 8) + "..";

                hint = '[' + hint + ']';
                ButtonPsd.draw_hintBackground(location.x, location.y + -10);
                label(ButtonPsd.hint_area_rect.moveRect(location.x, location.y + -10), hint, 20, TextAnchor.MiddleCenter, "#f1ae72", "#330000");
            }
        }
        else if (interactive && buttonEvent == EventType.MouseDown && buttonType != ButtonType.Disabled)
        {
            // The click sound and event consumption happen only for a hit; misses leave the event
            // for other controls.
            if (normalRect.Contains(GameCursor.position))
            {
                pressedButton = Event.current.button;
                AudioManager.playRandom2DSound(AudioManager.soundsUI.buttonClicks);

                GUI.changed = true;
                Event.current.Use();
            }
        }

        return pressedButton;
    }
    
    /// <summary>
    /// Returns SLIDER_ACTIVE_BIT while this slider holds hotControl and SLIDER_CHANGED_BIT when the
    /// value was set from the cursor in this event. Dragging works by capturing hotControl on
    /// MouseDown and releasing it on MouseUp.
    /// </summary>
    public static int slider(Rect rect, ref float value, float min, float max, string text = "", ButtonType sliderType = ButtonType.Normal, string displayValueFormat = "0.00")
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var activeAndChanged = 0;

        if (buttonEvent == EventType.Repaint)
        {
            SliderPsd.draw_background(rect.x, rect.y);
            // Maps value to 0..1 along the drag area. Example: value 0.25 in 0..1 puts the marker
            // a quarter of drag_area_width past rect.x + drag_area_x.
            var alpha = (value - min) / (max - min);
            var posX = alpha * (SliderPsd.drag_area_width) + rect.x + SliderPsd.drag_area_x;

            var inArea = rect.Contains(GameCursor.position);
            var info = (UIElementInfo)GUIUtility.GetStateObject(typeof(UIElementInfo), id);
            if (!info.wasHovered && inArea)
                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);

            info.wasHovered = inArea;

            if (interactive && GUIUtility.hotControl == id)
            {
                // Centres the marker sprite on posX; each marker state subtracts its own half
                // width and x field.
                SliderPsd.draw_markerGrabbed(posX - SliderPsd.markerGrabbed_width / 2f - SliderPsd.markerGrabbed_x, rect.y);
            }
            else if (interactive && inArea)
            {
                if (sliderType == ButtonType.Disabled || sliderType == ButtonType.DisabledClicksEnabled)
                    SliderPsd.draw_markerHoverDisabled(posX - SliderPsd.markerHover_width / 2f - SliderPsd.markerHover_x, rect.y);
                else
                    SliderPsd.draw_markerHover(posX - SliderPsd.markerHover_width / 2f - SliderPsd.markerHover_x, rect.y);
            }
            else
            {
                if (sliderType == ButtonType.Disabled || sliderType == ButtonType.DisabledClicksEnabled)
                    SliderPsd.draw_markerDisabled(posX - SliderPsd.marker_width / 2f - SliderPsd.marker_x, rect.y);
                else
                    SliderPsd.draw_marker(posX - SliderPsd.marker_width / 2f - SliderPsd.marker_x, rect.y);
            }

            // An empty format string hides the value display box entirely.
            if (displayValueFormat != string.Empty)
            {
                SliderPsd.draw_display(rect.x, rect.y);
                label(SliderPsd.display_rect.moveRect(rect.x, rect.y), value.ToString(displayValueFormat), FontSizeStandard, TextAnchor.MiddleCenter, ColorStandard);
            }

            label(SliderPsd.text_area_rect.moveRect(rect.x, rect.y), text, FontSizeStandard, TextAnchor.MiddleRight);
        }
        else if (interactive && buttonEvent == EventType.MouseDown)
        {
            // Only a left press inside rect starts a drag. Disabled blocks it, but
            // DisabledClicksEnabled still allows it.
            if (sliderType != ButtonType.Disabled && Event.current.button == LEFT_MOUSE_BUTTON && rect.Contains(GameCursor.position))
                GUIUtility.hotControl = id;
        }
        else if (interactive && buttonEvent == EventType.MouseUp && sliderType != ButtonType.Disabled && GUIUtility.hotControl == id)
        {
            GUIUtility.hotControl = 0;
        }

        // Set on every event type while held, including Repaint.
        if (GUIUtility.hotControl == id)
            activeAndChanged |= SLIDER_ACTIVE_BIT;

        // Any mouse event while hot updates the value. On the capturing MouseDown this makes the
        // marker jump to the cursor. MouseUp has already cleared hotControl, so release does not
        // update. Example: the cursor 30 units into a 300-wide drag area gives 0.1, which maps to
        // 1 in 0..10. Clamp01 keeps the value within min..max.
        if (interactive && Event.current.isMouse && GUIUtility.hotControl == id)
        {
            var currentVal = Mathf.Clamp01((GameCursor.position.x - rect.x - SliderPsd.drag_area_x) / SliderPsd.drag_area_width);
            value = currentVal * (max - min) + min;
            GUI.changed = true;
            Event.current.Use();

            activeAndChanged |= SLIDER_CHANGED_BIT;
        }
            
        return activeAndChanged;
    }

    /// <summary>
    /// Toggles checkedValue on a click inside the sprite's normal rect and returns true only then.
    /// </summary>
    public static bool checkbox(Rect location, ref bool checkedValue, bool reversed = false, string text = "", ButtonType checkboxType = ButtonType.Normal)
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var normalRect = new Rect(location.min + CheckboxPsd.normal_rect.min, CheckboxPsd.normal_rect.size);

        bool clicked = false;
            
        if (buttonEvent == EventType.Repaint)
        {
            var inArea = normalRect.Contains(GameCursor.position);
            var info = (UIElementInfo)GUIUtility.GetStateObject(typeof(UIElementInfo), id);
            if (!info.wasHovered && inArea)
                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);

            info.wasHovered = inArea;

            var disabled = checkboxType == ButtonType.Disabled || checkboxType == ButtonType.DisabledClicksEnabled;
            
            if (interactive && GUIUtility.hotControl == 0 && inArea)
            {
                if (disabled)
                    CheckboxPsd.draw_hoverDisabled(location.min.x, location.min.y);
                else
                    CheckboxPsd.draw_hover(location.min.x, location.min.y);
            }
            else if (disabled)
                CheckboxPsd.draw_normalDisabled(location.min.x, location.min.y);
            else
                CheckboxPsd.draw_normal(location.min.x, location.min.y);

            // The tick is drawn when checkedValue differs from reversed; reversed changes only the
            // drawing, never the stored value.
            if ((!reversed && checkedValue) || (reversed && !checkedValue))
                CheckboxPsd.draw_checkedIcon(location.min.x, location.min.y);

            if (text != string.Empty)
                label(CheckboxPsd.text_area_rect.moveRect(location.x, location.y), text, FontSizeStandard, TextAnchor.MiddleRight);
        }
        else if (interactive && buttonEvent == EventType.MouseDown && checkboxType != ButtonType.Disabled)
        {
            if (normalRect.Contains(GameCursor.position))
            {
                checkedValue = !checkedValue;
                clicked = true;
                AudioManager.playRandom2DSound(AudioManager.soundsUI.buttonClicks);
                
                GUI.changed = true;
                Event.current.Use();
            }
        }

        return clicked;
    }

    /// <summary>
    /// The arrows step selected. canGoLeft and canGoRight are computed before any click and stop at
    /// the ends unless circular is set. Example: circular with 3 elements and selected 0, prev
    /// gives -1 and wraps to 2.
    /// </summary>
    public static bool list(Rect location, ref int selected, string[] elements, string description = "", bool circular = false, ButtonType listType = ButtonType.Normal, int fontSize = FontSizeStandard)
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var prevNormalRect = new Rect(location.min + ListPsd.prevNormal_rect.min, ListPsd.prevNormal_rect.size);
        var nextNormalRect = new Rect(location.min + ListPsd.nextNormal_rect.min, ListPsd.nextNormal_rect.size);

        var elementsCount = elements.Length;
        var canGoLeft = circular || selected > 0;
        var canGoRight = circular || selected < elementsCount - 1;

        var clicked = false;

        if (buttonEvent == EventType.Repaint)
        {
            ListPsd.draw_background(location.min.x, location.min.y);

            // One state object serves both arrows: wasHovered tracks prev and wasHovered2 tracks
            // next.
            var info = (UIElementInfo)GUIUtility.GetStateObject(typeof(UIElementInfo), id);
            var disabled = listType == ButtonType.Disabled || listType == ButtonType.DisabledClicksEnabled;

            var prevNormalAreaInArea = prevNormalRect.Contains(GameCursor.position);
            if (!info.wasHovered && prevNormalAreaInArea)
                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);

            info.wasHovered = prevNormalAreaInArea;

            if (interactive && GUIUtility.hotControl == 0 && prevNormalAreaInArea)
            {
                if (!canGoLeft || disabled)
                    ListPsd.draw_prevHoverDisabled(location.min.x, location.min.y);
                else
                    ListPsd.draw_prevHover(location.min.x, location.min.y);
            }
            else
            {
                if (!canGoLeft || disabled)
                    ListPsd.draw_prevNormalDisabled(location.min.x, location.min.y);
                else
                    ListPsd.draw_prevNormal(location.min.x, location.min.y);
            }

            var nextNormalAreaInArea = nextNormalRect.Contains(GameCursor.position);
            if (!info.wasHovered2 && nextNormalAreaInArea)
                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);

            info.wasHovered2 = nextNormalAreaInArea;
            
            if (interactive && GUIUtility.hotControl == 0 && nextNormalAreaInArea)
            {
                if (!canGoRight || disabled)
                    ListPsd.draw_nextHoverDisabled(location.min.x, location.min.y);
                else
                    ListPsd.draw_nextHover(location.min.x, location.min.y);
            }
            else
            {
                if (!canGoRight || disabled)
                    ListPsd.draw_nextNormalDisabled(location.min.x, location.min.y);
                else
                    ListPsd.draw_nextNormal(location.min.x, location.min.y);
            }

            if (description != string.Empty)
                label(ListPsd.description_area_rect.moveRect(location.x, location.y), description, FontSizeStandard, TextAnchor.MiddleRight);

            // An out-of-range selected index shows no text and is not clamped here.
            if (selected >= 0 && selected < elementsCount)
            {
                var displayText = elements[selected];
                var displayRect = new Rect(location.min + ListPsd.display_area_rect.min, ListPsd.display_area_rect.size);
                // The same over-15-characters 80% shrink as button titles.
                label(displayRect, displayText, displayText.Length > 15 ? (int)(fontSize * 0.8f) : fontSize, TextAnchor.MiddleCenter, ColorStandard);
            }
        }
        else if (interactive && buttonEvent == EventType.MouseDown && listType != ButtonType.Disabled)
        {
            // Prev and next are tested separately on the same MouseDown; each adjusts selected and
            // consumes the event when its rect is hit.
            if (canGoLeft && prevNormalRect.Contains(GameCursor.position))
            {
                selected--;

                if (selected < 0)
                    selected = elementsCount - 1;

                clicked = true;
                AudioManager.playRandom2DSound(AudioManager.soundsUI.buttonClicks);

                GUI.changed = true;
                Event.current.Use();
            }

            if (canGoRight && nextNormalRect.Contains(GameCursor.position))
            {
                selected++;

                if (selected == elementsCount)
                    selected = 0;

                clicked = true;
                AudioManager.playRandom2DSound(AudioManager.soundsUI.buttonClicks);

                GUI.changed = true;
                Event.current.Use();
            }
        }

        return clicked;
    }
    
    /// <summary>
    /// A click on the crosshair background advances selected by one, wrapping through modulo: count
    /// 4 with selected 3 becomes 0.
    /// </summary>
    public static bool crosshair(Rect location, ref int selected, int count, string description = "", bool circular = false, ButtonType listType = ButtonType.Normal)
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var crossHairBackgroundRect = new Rect(location.min + CrosshairSelectorPsd.crosshairBackground_rect.min, CrosshairSelectorPsd.crosshairBackground_rect.size);

        var clicked = false;
 
        if (buttonEvent == EventType.Repaint)
        {
            if (description != string.Empty)
                label(CrosshairSelectorPsd.description_area_rect.moveRect(location.x, location.y), description, FontSizeStandard, TextAnchor.MiddleRight);

            if (selected >= 0 && selected < count)
            {
                CrosshairSelectorPsd.draw_crosshairBackground(location.min.x, location.min.y);
                var r = CrosshairSelectorPsd.crosshairBackground_rect;
                // Passes the background's centre as an offset from the 1920x1080 reference centre
                // (960, 540).
                Crosshair.draw(r.x + r.width / 2f + location.min.x - 960, r.y + r.height / 2f + location.min.y - 540);
            }
        }
        else if (interactive && buttonEvent == EventType.MouseDown && listType != ButtonType.Disabled)
        {
            if (crossHairBackgroundRect.Contains(GameCursor.position))
            {
                // Unlike the other controls, this neither sets GUI.changed nor uses the event, so
                // later controls in the same pass still see this MouseDown.
                selected = (selected + 1) % count;

                AudioManager.play2DSound(AudioManager.soundsUI.buttonHover);
                clicked = true;
            }
        }

        return clicked;
    }

    /// <summary>
    /// Draws only on Repaint. The alignment written to GUI.skin.label persists for every later
    /// GUI.Label call. Text goes inside rich-text color and size tags, so any tags in text itself
    /// are interpreted.
    /// </summary>
    public static void label(Rect rect, string text, int size = FontSizeStandard, TextAnchor alignment = TextAnchor.MiddleCenter, string color = ColorStandard, string outlineColor = "", bool bold = false)
    { 
        if (Event.current.type == EventType.Repaint)
        {
            GUI.skin.label.alignment = alignment;

            // The outline is four copies in outlineColor, offset by 2 units right, left, down and
            // up. The main text is drawn last on top. rect is a local struct copy, and each shift
            // is undone so the net change is zero.
            if (outlineColor != string.Empty)
            {
                // Clears the shared buffer before each string is built.
                labelBuffer.Length = 0;

                if (bold)
                {
                    labelBuffer.Append("<b>");
                }

                labelBuffer.Append("<color=");
                labelBuffer.Append(outlineColor);
                labelBuffer.Append("><size=");
                labelBuffer.Append(size);
                labelBuffer.Append(">");
                labelBuffer.Append(text);
                labelBuffer.Append("</size></color>");

                if (bold)
                {
                    labelBuffer.Append("</b>");
                }

                var outlineText = labelBuffer.ToString();

                rect.x += 2;
                GUI.Label(rect, outlineText);
                rect.x -= 2;
                rect.x -= 2;
                GUI.Label(rect, outlineText);
                rect.x += 2;
                rect.y += 2;
                GUI.Label(rect, outlineText);
                rect.y -= 2;
                rect.y -= 2;
                GUI.Label(rect, outlineText);
                rect.y += 2;
            }

            // The buffer is rebuilt for the main text because the outline string may have been
            // built in it.
            labelBuffer.Length = 0;

            if (bold)
            {
                labelBuffer.Append("<b>");
            }

            labelBuffer.Append("<color=");
            labelBuffer.Append(color);
            labelBuffer.Append("><size=");
            labelBuffer.Append(size);
            labelBuffer.Append(">");
            labelBuffer.Append(text);
            labelBuffer.Append("</size></color>");

            if (bold)
            {
                labelBuffer.Append("</b>");
            }

            GUI.Label(rect, labelBuffer.ToString());
        }
    }

    /// <summary>
    /// Like areaButton, but it hit-tests region against GameCursor.position itself. It reacts only
    /// to the left button and consumes the event on a hit.
    /// </summary>
    public static bool area(Rect region)
    {
        var id = GUIUtility.GetControlID(FocusType.Passive);
        var buttonEvent = Event.current.GetTypeForControl(id);

        var clicked = false;
        if (interactive && buttonEvent == EventType.MouseDown && Event.current.button == LEFT_MOUSE_BUTTON && region.Contains(GameCursor.position))
        {
            clicked = true;
            GUI.changed = true;
            Event.current.Use();
        }

        return clicked;
    }

    public static void quad(Rect position, Color color)
    {
        // A shared 1x1 texture is recoloured on every call and set as the skin's box background, which
        // changes how every later GUI.Box is drawn.
        if (quadTexture == null)
            quadTexture = new Texture2D(1, 1);
        // SetPixel changes only the CPU copy; Apply uploads it, so without Apply the box would
        // keep its previous colour.
        Texture2D texture = quadTexture;
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }
}

/// <summary>
/// Per-control state fetched by GUIUtility.GetStateObject keyed by control ID. It remembers hover
/// from the previous Repaint so the hover sound plays once on entry. Because IDs depend on call
/// order, adding or skipping controls conditionally can shift this state onto a different control.
/// </summary>
class UIElementInfo
{
    public bool wasHovered = false;
    public bool wasHovered2 = false;
}
