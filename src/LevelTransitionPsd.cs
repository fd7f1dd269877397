using UnityEngine;

/// <summary>
/// Static layers of the level transition wipe on a 1920x1080 screen; the moving halves are in
/// LevelTransitionPsdAnimation. Call init() before drawing.
/// </summary>
public class LevelTransitionPsd
{
	public static Texture topOverlay;
	public static Texture bottomOverlay;
	
	private static bool inited = false;
	
	// topOverlay and bottomOverlay: the edges drawn over the wipe while it runs
	public static float topOverlay_x = 0f;
	public static float topOverlay_y = 0f;
	public static float topOverlay_width = 1920f;
	public static float topOverlay_height = 64f;
	
	// bottomOverlay
	public static float bottomOverlay_x = 0f;
	public static float bottomOverlay_y = 1016f;
	public static float bottomOverlay_width = 1920f;
	public static float bottomOverlay_height = 64f;
	
	/// <summary>
	/// Runs only once. The flag is set first, so a failed load is not retried on a later call.
	/// </summary>
	public static void init()
	{
		if (inited) return;
		inited = true;
		
		topOverlay = Resources.Load<Texture>("LevelTransitionPsd/topOverlay");
		bottomOverlay = Resources.Load<Texture>("LevelTransitionPsd/bottomOverlay");
	}
	
	public static void draw_topOverlay(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(topOverlay_x+offsetX, topOverlay_y+offsetY, topOverlay_width, topOverlay_height), topOverlay);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_bottomOverlay(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(bottomOverlay_x+offsetX, bottomOverlay_y+offsetY, bottomOverlay_width, bottomOverlay_height), bottomOverlay);
		
		GUI.color = originalGuiColor;
	}
}
