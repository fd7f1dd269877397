/*
 * Draws a fixed end-screen layout in Unity's immediate-mode GUI, using hard-coded positions and
 * sizes in a 1920 by 1080 coordinate space. init loads the four textures from Resources once, and
 * they stay null until it runs. Each draw_ method tints GUI.color, draws one element at its stored
 * position plus an optional offset, and restores the previous color. The two button_ methods reuse
 * those draw calls on repaint and hit-test clicks on mouse down, so they belong inside an OnGUI
 * pass.
 */
using UnityEngine;


public class BetaEndScreenPsd
{
    public static Texture backgroundBlack;
    public static Texture background;
    public static Texture twitter;
    public static Texture facebook;
    /// <summary>
    /// Set by init on its first call so that later calls skip reloading the textures.
    /// </summary>
    static bool inited = false;


    /// <summary>
    /// Each element has loose x, y, width and height fields that the draw methods read, plus a
    /// _rect copy of the same values that only the button hit tests read, so moving an element
    /// means updating both.
    /// </summary>
    public static float backgroundBlack_x = 0f;
    public static float backgroundBlack_y = 0f;
    public static float backgroundBlack_width = 1920f;
    public static float backgroundBlack_height = 1080f;
    public static string backgroundBlack_value = string.Empty;
    public static Rect backgroundBlack_rect = new Rect(0,0,1920f, 1080f);


    public static float background_x = 0f;
    public static float background_y = 0f;
    public static float background_width = 1920f;
    public static float background_height = 1080f;
    public static string background_value = string.Empty;
    public static Rect background_rect = new Rect(0,0,1920f, 1080f);


    /// <summary>
    /// back_area has no texture and is drawn as an empty GUI.Box over the top-left corner.
    /// </summary>
    public static float back_area_x = 26f;
    public static float back_area_y = 0f;
    public static float back_area_width = 284f;
    public static float back_area_height = 141f;
    public static string back_area_value = string.Empty;
    public static Rect back_area_rect = new Rect(26f,0f,284f, 141f);


    public static float twitter_x = 1823f;
    public static float twitter_y = 20f;
    public static float twitter_width = 130f;
    public static float twitter_height = 130f;
    public static string twitter_value = string.Empty;
    public static Rect twitter_rect = new Rect(1823f,20f,130f, 130f);


    public static float facebook_x = 1823f;
    public static float facebook_y = 118f;
    public static float facebook_width = 131f;
    public static float facebook_height = 131f;
    public static string facebook_value = string.Empty;
    public static Rect facebook_rect = new Rect(1823f,118f,131f, 131f);


    public static void init()
    {
        if(inited)
            return;
        
        inited = true;
        
        // Paths are relative to a Resources folder in the project.
        backgroundBlack = Resources.Load<Texture>("BetaEndScreenPsd/backgroundBlack");
        background = Resources.Load<Texture>("BetaEndScreenPsd/background");
        twitter = Resources.Load<Texture>("BetaEndScreenPsd/twitter");
        facebook = Resources.Load<Texture>("BetaEndScreenPsd/facebook");
    }


    public static void draw_backgroundBlack(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        // GUI.color tints everything drawn until it is reset, so the previous color is saved and
        // restored to keep this tint out of later GUI calls.
        Color previousColor = GUI.color;
        GUI.color = new Color(r,g,b, alpha);
        // The offset shifts position only, and the size stays fixed; for example, offsetX 10 draws
        // the 1920-wide image starting at x 10.
        GUI.DrawTexture(new Rect(backgroundBlack_x + offsetX, backgroundBlack_y + offsetY, backgroundBlack_width, backgroundBlack_height), backgroundBlack);
        GUI.color = previousColor;
    }


    public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        Color previousColor = GUI.color;
        GUI.color = new Color(r,g,b, alpha);
        GUI.DrawTexture(new Rect(background_x + offsetX, background_y + offsetY, background_width, background_height), background);
        GUI.color = previousColor;
    }


    public static void draw_back_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        Color previousColor = GUI.color;
        GUI.color = new Color(r,g,b, alpha);
        GUI.Box(new Rect(back_area_x + offsetX, back_area_y + offsetY, back_area_width, back_area_height), string.Empty);
        GUI.color = previousColor;
    }


    public static void draw_twitter(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        Color previousColor = GUI.color;
        GUI.color = new Color(r,g,b, alpha);
        GUI.DrawTexture(new Rect(twitter_x + offsetX, twitter_y + offsetY, twitter_width, twitter_height), twitter);
        GUI.color = previousColor;
    }


    public static bool button_twitter(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        // Requesting a control ID on every event keeps IDs in step between the layout, repaint and
        // input passes; Passive means this control never takes keyboard focus.
        int controlID = GUIUtility.GetControlID(FocusType.Passive);
        EventType eventType = Event.current.GetTypeForControl(controlID);
        bool pressed = false;
        
        // Drawing happens only on Repaint, and every other event type except MouseDown leaves
        // pressed false.
        if(eventType == EventType.Repaint) 
        {
            draw_twitter(offsetX, offsetY, alpha, r, g, b);
        } 
        else if(eventType == EventType.MouseDown) 
        {
            // The hit test shifts twitter_rect by the same offset as the drawing; with offsetY 5,
            // the clickable area becomes x 1823, y 25, 130 by 130.
            Rect rect = twitter_rect;
            rect.x += offsetX;
            rect.y += offsetY;
            // Only the left button (0) counts, and the point tested is GameCursor.position rather
            // than the event's own mouse position.
            if(Event.current.button == 0 && rect.Contains(GameCursor.position)) 
            {
                pressed = true;
                // GUI.changed lets callers that use GUI change checks see the click, and Use
                // consumes the event so that later controls no longer see it as MouseDown.
                GUI.changed = true;
                Event.current.Use();
            }
        }
        
        return pressed;
    }


    public static void draw_facebook(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        Color previousColor = GUI.color;
        GUI.color = new Color(r,g,b, alpha);
        GUI.DrawTexture(new Rect(facebook_x + offsetX, facebook_y + offsetY, facebook_width, facebook_height), facebook);
        GUI.color = previousColor;
    }


    public static bool button_facebook(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r=1, float g=1, float b=1)
    {
        int controlID = GUIUtility.GetControlID(FocusType.Passive);
        EventType eventType = Event.current.GetTypeForControl(controlID);
        bool pressed = false;
        
        if(eventType == EventType.Repaint) 
        {
            draw_facebook(offsetX, offsetY, alpha, r, g, b);
        } 
        else if(eventType == EventType.MouseDown) 
        {
            // Same hit test as button_twitter but against facebook_rect; the two rects overlap
            // between y 118 and 150, and whichever button is called first consumes a click there.
            Rect rect = facebook_rect;
            rect.x += offsetX;
            rect.y += offsetY;
            if(Event.current.button == 0 && rect.Contains(GameCursor.position)) 
            {
                pressed = true;
                GUI.changed = true;
                Event.current.Use();
            }
        }
        
        return pressed;
    }


    public static void draw_document()
    {
        // Draws back to front at full opacity with a white tint and no offset; the icons are drawn
        // as plain images here, so clicks are not handled.
        draw_backgroundBlack(0,0,1,1,1,1);
        draw_background(0,0,1,1,1,1);
        draw_back_area(0,0,1,1,1,1);
        draw_twitter(0,0,1,1,1,1);
        draw_facebook(0,0,1,1,1,1);
    }

}
