/*
 * Draws a quit confirmation layout with Unity's immediate-mode GUI, using fixed coordinates in a
 * 1920 by 1080 space: a full-screen background, a box, no and yes images, and a title area. init
 * loads the textures once from Resources and must run before drawing. Each draw_ method offsets
 * its stored position, tints via GUI.color and restores the old color. draw_document paints back
 * to front, so the box covers the background, and the images and title area sit inside the box,
 * which spans x 487 to 1433 and y 248 to 832.
 */
using UnityEngine;

public class QuitDialogPsd
{	
	public static Texture background;
	public static Texture box;
	public static Texture no;
	public static Texture yes;
	
	/// <summary>
	/// Set by the first init call and never cleared here, so the loads run at most once.
	/// </summary>
	private static bool inited = false;	
	
    // background
	public static float background_x = 0f;
	public static float background_y = 0f;
	public static float background_width = 1920f;
	public static float background_height = 1080f;
	public static string background_value = string.Empty;
	/// <summary>
	/// Each _rect repeats the literals rather than reading the floats, so runtime edits to the
	/// floats do not reach it; drawing uses the floats.
	/// </summary>
	public static Rect background_rect = new Rect(0f, 0f, 1920f, 1080f);
	
    // box
	public static float box_x = 487f;
	public static float box_y = 248f;
	public static float box_width = 946f;
	public static float box_height = 584f;
	public static string box_value = string.Empty;
	public static Rect box_rect = new Rect(487f, 248f, 946f, 584f);
	
    // no
	public static float no_x = 634f;
	public static float no_y = 615f;
	public static float no_width = 284f;
	public static float no_height = 141f;
	public static string no_value = string.Empty;
	/// <summary>
	/// No spans x 634 to 918 and yes spans x 1000 to 1284, both from y 615 to 756, which leaves an
	/// 82 pixel gap between them.
	/// </summary>
	public static Rect no_rect = new Rect(634f, 615f, 284f, 141f);
	
    // yes
	public static float yes_x = 1000f;
	public static float yes_y = 615f;
	public static float yes_width = 284f;
	public static float yes_height = 141f;
	public static string yes_value = string.Empty;
	public static Rect yes_rect = new Rect(1000f, 615f, 284f, 141f);
	
    // title_area
	public static float title_area_x = 591f;
	public static float title_area_y = 334f;
	public static float title_area_width = 735f;
	public static float title_area_height = 281f;
	public static string title_area_value = string.Empty;
	/// <summary>
	/// The title area has no texture, and its bottom edge at 334 + 281 = 615 meets the top of the
	/// no and yes images.
	/// </summary>
	public static Rect title_area_rect = new Rect(591f, 334f, 735f, 281f);
	

	/// <summary>
	/// Until this runs the Texture fields are null; Resources.Load returns null for a path with no
	/// matching asset.
	/// </summary>
	public static void init()
	{
		if (inited) return;
		inited = true;
		
		background = Resources.Load<Texture>("QuitDialogPsd/background");
		box = Resources.Load<Texture>("QuitDialogPsd/box");
		no = Resources.Load<Texture>("QuitDialogPsd/no");
		yes = Resources.Load<Texture>("QuitDialogPsd/no");
	}	
	
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Only the position shifts with the offset and the 1920 by 1080 size stays, so any nonzero
		// offset uncovers part of the screen.
		GUI.DrawTexture(new Rect(background_x+offsetX, background_y+offsetY, background_width, background_height), background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_box(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(box_x+offsetX, box_y+offsetY, box_width, box_height), box);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_no(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(no_x+offsetX, no_y+offsetY, no_width, no_height), no);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_yes(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(yes_x+offsetX, yes_y+offsetY, yes_width, yes_height), yes);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_title_area(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Drawn as an empty GUI.Box in the current skin's box style, tinted by GUI.color, instead
		// of as a texture.
		GUI.Box(new Rect(title_area_x+offsetX, title_area_y+offsetY, title_area_width, title_area_height), string.Empty);
		
		GUI.color = originalGuiColor;
	}
	
	
	/// <summary>
	/// Order matters, since each call paints over the ones before it, and like all GUI drawing this
	/// belongs inside OnGUI.
	/// </summary>
	public static void draw_document()
	{
		draw_background(0,0,1, 1, 1, 1);
		draw_box(0,0,1, 1, 1, 1);
		draw_no(0,0,1, 1, 1, 1);
		draw_yes(0,0,1, 1, 1, 1);
		draw_title_area(0,0,1, 1, 1, 1);
	}
}
