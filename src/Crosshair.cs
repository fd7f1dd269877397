/*
 * Draws the crosshair style selected by crosshairIndex, mapping indices 0 to 5 onto the six
 * CrosshairPsd routines and passing the offset through. Any other index draws nothing.
 */
using UnityEngine;

public static class Crosshair {

    /// <summary>
    /// Matches the six indices that draw handles.
    /// </summary>
    public static int COUNT = 6;

    public static void draw(float offsetX = 0, float offsetY = 0)
    {
        if(GameSettings.settings.crosshairIndex == 0)
        {
            CrosshairPsd.draw_crosshair1(offsetX, offsetY);
        } 
        else if (GameSettings.settings.crosshairIndex == 1)
        {
            CrosshairPsd.draw_crosshair2(offsetX, offsetY);
        }
        else if (GameSettings.settings.crosshairIndex == 2)
        {
            CrosshairPsd.draw_crosshair3(offsetX, offsetY);
        }
        else if(GameSettings.settings.crosshairIndex == 3)
        {
            CrosshairPsd.draw_crosshair4(offsetX, offsetY);
        }
        else if(GameSettings.settings.crosshairIndex == 4)
        {
            CrosshairPsd.draw_crosshair5(offsetX, offsetY);
        }
        else if(GameSettings.settings.crosshairIndex == 5)
        {
            CrosshairPsd.draw_crosshair6(offsetX, offsetY);
        }
    }
}
