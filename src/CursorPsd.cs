/*
 * Loads one cursor texture once through init and draws it at a stored 58 by 75 rectangle, shifted
 * by an optional offset and tinted for that call only.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorPsd
{
	private static bool inited = false;
	public static Texture cursor;
	
	public static float cursor_x = 53;
	public static float cursor_y = 53;
	public static float cursor_width = 58;
	public static float cursor_height = 75;
	public static string cursor_value = "";
	public static Rect cursor_rect = new Rect(53,53,58,75);
	
	public static void init()
	{
		if (inited)
		{
			return;
		}
		inited = true;
		
		cursor = Resources.Load<Texture>(@"CursorPsd/cursor");
	}
	
	/// <summary>
	/// To put the top-left corner at a screen point (px, py), pass offsets of px - 53 and py - 53.
	/// </summary>
	public static void draw_cursor(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(cursor_x + offsetX, cursor_y + offsetY, cursor_width, cursor_height), cursor);
		
		GUI.color = guiColor;
	}
	
	public static void draw_document()
	{
		draw_cursor(0, 0, 1, 1, 1, 1);
	
	}
}
