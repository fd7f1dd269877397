/*
 * Draws a replay control bar with Unity's immediate-mode GUI, using fixed coordinates in a 1920 by
 * 1080 space. After init loads the two textures once from Resources, draw_document paints the
 * bottom background strip, then an empty box marking the playback speed area, then the back image.
 * Each of these goes through a draw_ method that offsets its stored position, tints with GUI.color
 * and restores the previous color.
 */
using UnityEngine;

public class ReplayPsd
{	
	public static Texture background;
	public static Texture back;
	
	/// <summary>
	/// Set by the first init call and never cleared here, so the two loads happen at most once.
	/// </summary>
	private static bool inited = false;	
	
    // background
	public static float background_x = 0f;
	public static float background_y = 948f;
	public static float background_width = 1920f;
	public static float background_height = 132f;
	public static string background_value = string.Empty;
	/// <summary>
	/// The strip runs from y 948 to 948 + 132 = 1080, the bottom edge. Like the other _rect fields,
	/// this Rect copies literals and does not follow the floats.
	/// </summary>
	public static Rect background_rect = new Rect(0f, 948f, 1920f, 132f);
	
    // playbackSpeed_area
	public static float playbackSpeed_area_x = 1272f;
	public static float playbackSpeed_area_y = 971f;
	public static float playbackSpeed_area_width = 605f;
	public static float playbackSpeed_area_height = 86f;
	public static string playbackSpeed_area_value = string.Empty;
	public static Rect playbackSpeed_area_rect = new Rect(1272f, 971f, 605f, 86f);
	
    // back
	public static float back_x = 19f;
	public static float back_y = 930f;
	public static float back_width = 284f;
	public static float back_height = 141f;
	public static string back_value = string.Empty;
	/// <summary>
	/// The back image spans y 930 to 1071, so its top 18 pixels extend above the strip that starts
	/// at 948.
	/// </summary>
	public static Rect back_rect = new Rect(19f, 930f, 284f, 141f);
	

	public static void init()
	{
		if (inited) return;
		inited = true;
		
		background = Resources.Load<Texture>("ReplayPsd/background");
		back = Resources.Load<Texture>("ReplayPsd/back");
	}	
	
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(background_x+offsetX, background_y+offsetY, background_width, background_height), background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_playbackSpeed_area(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Only a box in the skin's box style is drawn here, and init loads nothing for this area.
		GUI.Box(new Rect(playbackSpeed_area_x+offsetX, playbackSpeed_area_y+offsetY, playbackSpeed_area_width, playbackSpeed_area_height), string.Empty);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_back(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(back_x+offsetX, back_y+offsetY, back_width, back_height), back);
		
		GUI.color = originalGuiColor;
	}
	
	
	/// <summary>
	/// Back is drawn last, so the part of it that overlaps the strip appears on top of the strip.
	/// </summary>
	public static void draw_document()
	{
		draw_background(0,0,1, 1, 1, 1);
		draw_playbackSpeed_area(0,0,1, 1, 1, 1);
		draw_back(0,0,1, 1, 1, 1);
	}
}
