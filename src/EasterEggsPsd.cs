using UnityEngine;

/// <summary>
/// Layout of the easter eggs on a 1920x1080 screen; call init() before drawing.
/// </summary>
public class EasterEggsPsd
{
	public static Texture hellikuSign_backgroundBlack;
	
	private static bool inited = false;
	
	// hellikuSign: the three-line sign of a floor 8 helliku slot, in the middle
	public static float hellikuSign_backgroundBlack_x = 560f;
	public static float hellikuSign_backgroundBlack_y = 300f;
	public static float hellikuSign_backgroundBlack_width = 800f;
	public static float hellikuSign_backgroundBlack_height = 360f;
	
	// line3 holds the first line of the sign, at the top
	public static Rect hellikuSign_line3_area_rect = new Rect(600f, 340f, 720f, 80f);
	
	// hellikuSign_line2_area
	public static Rect hellikuSign_line2_area_rect = new Rect(600f, 440f, 720f, 80f);
	
	// hellikuSign_line1_area
	public static Rect hellikuSign_line1_area_rect = new Rect(600f, 540f, 720f, 80f);
	
	/// <summary>
	/// Runs only once. The flag is set first, so a failed load is not retried on a later call.
	/// </summary>
	public static void init()
	{
		if (inited) return;
		inited = true;
		
		hellikuSign_backgroundBlack = Resources.Load<Texture>("EasterEggsPsd/hellikuSign_backgroundBlack");
	}
	
	public static void draw_hellikuSign_backgroundBlack(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(hellikuSign_backgroundBlack_x+offsetX, hellikuSign_backgroundBlack_y+offsetY, hellikuSign_backgroundBlack_width, hellikuSign_backgroundBlack_height), hellikuSign_backgroundBlack);
		
		GUI.color = originalGuiColor;
	}
}
