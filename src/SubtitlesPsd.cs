/*
 * Holds the position of one subtitle background texture, low on the 1920 by 1080 space near its
 * horizontal middle (x 573 to 1343), and draws it with an optional offset and tint. init loads the
 * texture once and must run before drawing.
 */
using UnityEngine;
 using UnityEngine.Video;

     public class SubtitlesPsd

    {

	public static Texture  subtitlesBackground;

private static bool inited = false;
	public static float subtitlesBackground_x = 573f;
	public static float subtitlesBackground_y = 929f;
	public static float subtitlesBackground_width = 770f;
	public static float subtitlesBackground_height = 70f;

	public static string subtitlesBackground_value = string.Empty;

		public static Rect subtitlesBackground_rect = new Rect(573f,929f,770f,70f);

	public static void init()
	{
		if(inited) return;

		inited=true;
		
		subtitlesBackground = Resources.Load<Texture>("SubtitlesPsd/subtitlesBackground");
	}
	
	public static void draw_subtitlesBackground(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		// GUI.color is restored after the draw, so the tint applies only to this texture and not
		// to later GUI calls.
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(subtitlesBackground_x + offsetX,subtitlesBackground_y + offsetY, subtitlesBackground_width, subtitlesBackground_height), subtitlesBackground);
		
		GUI.color = oldGUIColor;
	}


	public static void draw_document()
	{
		draw_subtitlesBackground();
	}

}
