/*
 * Holds the layout for a strip in the bottom-left corner of the 1920 by 1080 space: a text region
 * and a background texture. Each has position fields and a draw method that applies an offset and
 * a tint. init loads the one texture and must run before draw_skipBackground uses it.
 */
using UnityEngine;
 using UnityEngine.Video;

     public class StripPsd

    {

	public static Texture  skipBackground;

private static bool inited = false;
	public static float skipText_area_x = 21f;
	public static float skipText_area_y = 986f;
	public static float skipText_area_width = 321f;
	public static float skipText_area_height = 72f;

	public static string skipText_area_value = string.Empty;

		public static Rect skipText_area_rect = new Rect(21f,986f,321f,72f);
		public static float skipBackground_x = 0f;
	public static float skipBackground_y = 949f;
	public static float skipBackground_width = 447f;
	public static float skipBackground_height = 145f;

	public static string skipBackground_value = string.Empty;

		public static Rect skipBackground_rect = new Rect(0f,949f,447f,145f);

	public static void init()
	{
		if(inited) return;

		inited=true;
		
		skipBackground = Resources.Load<Texture>("StripPsd/skipBackground");
	}
	
	public static void draw_skipText_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(skipText_area_x + offsetX,skipText_area_y + offsetY, skipText_area_width, skipText_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_skipBackground(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(skipBackground_x + offsetX,skipBackground_y + offsetY, skipBackground_width, skipBackground_height), skipBackground);
		
		GUI.color = oldGUIColor;
	}


	/// <summary>
	/// The texture covers x 0 to 447 and y 949 to 1094, which takes in the whole text box at x 21
	/// to 342 and y 986 to 1058. Drawn second, it paints over that box.
	/// </summary>
	public static void draw_document()
	{
		draw_skipText_area();
		draw_skipBackground();
	}

}
