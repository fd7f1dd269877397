using UnityEngine;

// Class that allows reposition, hide and lock cursors. It also allows loading custom cursors
// from files
public static class GameCursor
{
    public struct POINT
    {
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern bool GetCursorPos(out POINT pos);

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern bool SetCursorPos(int X, int Y);

    public static bool show = false;

    /// <summary>
    /// positionDevice uses a top-left origin, which is why y is flipped against Screen.height.
    /// </summary>
    public static Vector2 positionDevice = new Vector2();
    public static Vector2 position = new Vector2();

    private static Vector2 snapPosition = new Vector2();
    private static float snapTime = -10.0f;
    private const float DEFAULT_SNAP_TIME = 0.25f;

    public static void init()
    {
        CursorPsd.init();
    }

    public static void performUpdate() /* performed update on FixedUpdate GUI event*/
    {
        if (!Game.inFocus)
            return;
        // While the snap time has not passed, the drawn position is held at the snap point; after
        // it passes, a pending snap (snapTime >= 0) moves the OS cursor once and then returns to
        // following the mouse.
        if (snapTime - Time.unscaledTime < 0.0f)
        {
             if (snapTime < 0.0f)
             {
                positionDevice.x = Input.mousePosition.x; 
                positionDevice.y = Screen.height - Input.mousePosition.y;
            }
             else {
                POINT winPos = new POINT();
                GetCursorPos(out winPos);
                Vector2 snapTo = new Vector2(snapPosition.x, Screen.height - snapPosition.y);
                // SetCursorPos takes desktop coordinates, so the window-space difference from the
                // snap point is added to the current OS cursor position.
                SetCursorPos((int)(winPos.X + snapTo.x - Input.mousePosition.x),
                    (int)(winPos.Y - (snapTo.y - Input.mousePosition.y)));
                snapTime = -10.0f;
             }
        }
        else
        {
            positionDevice = snapPosition;
        }
    }

    // update does not draw, this simply draws previously set values
    public static void draw()
    {
        if (!show || Event.current.type != EventType.Repaint)
            return;

        // If you are creating a HUD or something similar, you should move this stuff to some
        // HUD script or whatever, so you can have guarantee that this is the last thing that
        // is drawn. This is done by calling Cursor.draw() in that script from OnGUI() method on
        // every script you will want. Is to count that unity will draw last OnGUI objects first
        // so you put this last, this will be drawn first.
        Vector3 posGui = RallerixUI.responsiveMiddleCenterInverse.MultiplyPoint3x4(new Vector3(positionDevice.x, positionDevice.y, 0));
        // The offsets 9 and 13 adjust the cursor image so its hotspot lands on the pointer
        // position.
        CursorPsd.draw_cursor(posGui.x - CursorPsd.cursor_x - 9, posGui.y - CursorPsd.cursor_y - 13, 1, 1, 1, 1);
    }

    private static void snapTo(float x, float y, float snapTime = DEFAULT_SNAP_TIME)
    {
        snapPosition.x = x;
        snapPosition.y = y;
        GameCursor.snapTime = Time.unscaledTime + snapTime;
        positionDevice = snapPosition;
    }

    public static void snapToScreenBottomCenter(float snapTime = DEFAULT_SNAP_TIME)
    {
        // Six eighths of the screen height from the top, for example 810 on a 1080 high screen.
        snapTo(Screen.width * 0.5f, (Screen.height / 8.0f) * 6.0f, snapTime);
    }

    public static void snapToOnGUIRect(Rect rect, float snapTime = DEFAULT_SNAP_TIME)
    {
        // GUI.matrix converts the rect center from scaled GUI space into screen pixels before
        // snapping.
        Vector3 pos = GUI.matrix.MultiplyPoint3x4(new Vector3(rect.x + rect.width * 0.5f, rect.y + rect.height * 0.5f, 0));
        snapTo(pos.x, pos.y, snapTime);
    }

    public static void unlockCursor()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    public static void lockCursor()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    public static void syncCursorLock()
    {
        // While the custom cursor shows, it is confined in builds and free in the editor;
        // otherwise it stays locked.
        Cursor.lockState = show ? (Application.isEditor ? CursorLockMode.None : CursorLockMode.Confined) : CursorLockMode.Locked;
    }
}
