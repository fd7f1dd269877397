/*
 * Lays out a crosshair selector panel: an empty GUI box for a description area beside a 100 by 100
 * crosshair background texture that init loads once. draw_document draws the box and then the
 * texture at their stored positions with no offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrosshairSelectorPsd
{
	private static bool inited = false;
	public static Texture crosshairBackground;
	
	public static float description_area_x = 0;
	public static float description_area_y = 19;
	public static float description_area_width = 187;
	public static float description_area_height = 70;
	public static string description_area_value = "";
	public static Rect description_area_rect = new Rect(0,19,187,70);
	
	public static float crosshairBackground_x = 237;
	public static float crosshairBackground_y = 2;
	public static float crosshairBackground_width = 100;
	public static float crosshairBackground_height = 100;
	public static string crosshairBackground_value = "";
	public static Rect crosshairBackground_rect = new Rect(237,2,100,100);
	
	public static void init()
	{
		if (inited)
		{
			return;
		}
		inited = true;
		
		crosshairBackground = Resources.Load<Texture>(@"CrosshairSelectorPsd/crosshairBackground");
	}
	
	/// <summary>
	/// Draws a box in the current GUI skin with no text, so only the tint and skin style show; it
	/// needs no loaded texture.
	/// </summary>
	public static void draw_description_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.Box(new Rect(description_area_x + offsetX, description_area_y + offsetY, description_area_width, description_area_height), "");
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshairBackground(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshairBackground_x + offsetX, crosshairBackground_y + offsetY, crosshairBackground_width, crosshairBackground_height), crosshairBackground);
		
		GUI.color = guiColor;
	}
	
	/// <summary>
	/// The box is drawn first, and the two areas do not overlap: the box ends at x 187 and the
	/// texture starts at x 237.
	/// </summary>
	public static void draw_document()
	{
		draw_description_area(0, 0, 1, 1, 1, 1);
		draw_crosshairBackground(0, 0, 1, 1, 1, 1);
	
	}
}
