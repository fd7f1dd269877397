/*
 * Holds six crosshair layer textures loaded from Resources, with fixed rectangles near the middle
 * of a 1920 by 1080 layout. init loads them once. Each draw method paints one layer at its
 * rectangle plus an offset, tinted for that call only, and draw_document paints all six. The
 * fields are static, so moving a layer through its fields affects every caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrosshairPsd
{
	/// <summary>
	/// Guards init so the six loads happen at most once.
	/// </summary>
	private static bool inited = false;
	public static Texture crosshair6;
	public static Texture crosshair5;
	public static Texture crosshair4;
	public static Texture crosshair3;
	public static Texture crosshair2;
	public static Texture crosshair1;
	
	/// <summary>
	/// The centre of this 2 by 2 layer is (958 + 1, 539 + 1) = (959, 540), the middle of the 1920
	/// by 1080 layout. The other layers sit around nearly the same point, for example crosshair5
	/// centres at (959, 541).
	/// </summary>
	public static float crosshair6_x = 958;
	public static float crosshair6_y = 539;
	public static float crosshair6_width = 2;
	public static float crosshair6_height = 2;
	public static string crosshair6_value = "";
	/// <summary>
	/// The _rect fields repeat the x, y, width and height values, but the draw methods read only
	/// the separate float fields, so editing one set does not change the other.
	/// </summary>
	public static Rect crosshair6_rect = new Rect(958,539,2,2);
	
	public static float crosshair5_x = 955;
	public static float crosshair5_y = 537;
	public static float crosshair5_width = 8;
	public static float crosshair5_height = 8;
	public static string crosshair5_value = "";
	public static Rect crosshair5_rect = new Rect(955,537,8,8);
	
	public static float crosshair4_x = 947;
	public static float crosshair4_y = 528;
	public static float crosshair4_width = 25;
	public static float crosshair4_height = 25;
	public static string crosshair4_value = "";
	public static Rect crosshair4_rect = new Rect(947,528,25,25);
	
	public static float crosshair3_x = 946;
	public static float crosshair3_y = 527;
	public static float crosshair3_width = 26;
	public static float crosshair3_height = 26;
	public static string crosshair3_value = "";
	public static Rect crosshair3_rect = new Rect(946,527,26,26);
	
	public static float crosshair2_x = 947;
	public static float crosshair2_y = 528;
	public static float crosshair2_width = 24;
	public static float crosshair2_height = 27;
	public static string crosshair2_value = "";
	public static Rect crosshair2_rect = new Rect(947,528,24,27);
	
	public static float crosshair1_x = 947;
	public static float crosshair1_y = 524;
	public static float crosshair1_width = 24;
	public static float crosshair1_height = 27;
	public static string crosshair1_value = "";
	public static Rect crosshair1_rect = new Rect(947,524,24,27);
	
	/// <summary>
	/// Must run before drawing, since the draw methods pass these texture fields straight to
	/// GUI.DrawTexture.
	/// </summary>
	public static void init()
	{
		if (inited)
		{
			return;
		}
		inited = true;
		
		crosshair6 = Resources.Load<Texture>(@"CrosshairPsd/crosshair6");
		crosshair5 = Resources.Load<Texture>(@"CrosshairPsd/crosshair5");
		crosshair4 = Resources.Load<Texture>(@"CrosshairPsd/crosshair4");
		crosshair3 = Resources.Load<Texture>(@"CrosshairPsd/crosshair3");
		crosshair2 = Resources.Load<Texture>(@"CrosshairPsd/crosshair2");
		crosshair1 = Resources.Load<Texture>(@"CrosshairPsd/crosshair1");
	}
	
	/// <summary>
	/// To shift the whole crosshair, pass the same offset to every layer. For example, an offset of
	/// (40, -20) moves crosshair6 to (998, 519) with its size unchanged.
	/// </summary>
	public static void draw_crosshair6(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		// The tint applies to this call only; the caller's GUI.color is restored afterwards.
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair6_x + offsetX, crosshair6_y + offsetY, crosshair6_width, crosshair6_height), crosshair6);
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshair5(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair5_x + offsetX, crosshair5_y + offsetY, crosshair5_width, crosshair5_height), crosshair5);
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshair4(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair4_x + offsetX, crosshair4_y + offsetY, crosshair4_width, crosshair4_height), crosshair4);
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshair3(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair3_x + offsetX, crosshair3_y + offsetY, crosshair3_width, crosshair3_height), crosshair3);
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshair2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair2_x + offsetX, crosshair2_y + offsetY, crosshair2_width, crosshair2_height), crosshair2);
		
		GUI.color = guiColor;
	}
	
	public static void draw_crosshair1(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(crosshair1_x + offsetX, crosshair1_y + offsetY, crosshair1_width, crosshair1_height), crosshair1);
		
		GUI.color = guiColor;
	}
	
	/// <summary>
	/// Layers are drawn from crosshair6 to crosshair1, so crosshair1 ends up over the others. All
	/// use full opacity and a white tint, so the textures show as stored.
	/// </summary>
	public static void draw_document()
	{
		draw_crosshair6(0, 0, 1, 1, 1, 1);
		draw_crosshair5(0, 0, 1, 1, 1, 1);
		draw_crosshair4(0, 0, 1, 1, 1, 1);
		draw_crosshair3(0, 0, 1, 1, 1, 1);
		draw_crosshair2(0, 0, 1, 1, 1, 1);
		draw_crosshair1(0, 0, 1, 1, 1, 1);
	
	}
}
