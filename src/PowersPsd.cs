/*
 * Loads four powerup textures from Resources and draws them at fixed layout coordinates with
 * Unity's immediate-mode GUI. Call init first so the static Texture fields are filled. Each draw_
 * method builds a Rect from the matching _x, _y, _width and _height fields plus an offset, tints
 * through GUI.color, and then restores the previous color. draw_document draws all four in order
 * with no offset and no tint. Because all four share one rectangle, each later texture covers the
 * earlier ones.
 */
using UnityEngine;

public class PowersPsd
{	
	public static Texture powerupTeleport;
	public static Texture powerupSplit;
	public static Texture powerupGravity;
	public static Texture powerupSpawn;
	
	/// <summary>
	/// Set by the first init call and never set back to false in this class, so the texture loads
	/// run at most once.
	/// </summary>
	private static bool inited = false;	
	
    // powerupTeleport
	public static float powerupTeleport_x = 1403f;
	public static float powerupTeleport_y = 742f;
	public static float powerupTeleport_width = 618f;
	public static float powerupTeleport_height = 341f;
	public static string powerupTeleport_value = string.Empty;
	/// <summary>
	/// Built from literals rather than from the four floats above, so changing powerupTeleport_x at
	/// runtime moves the drawn texture but leaves this Rect as it was; the draw methods read only
	/// the floats.
	/// </summary>
	public static Rect powerupTeleport_rect = new Rect(1403f, 742f, 618f, 341f);
	
    // powerupSplit
	public static float powerupSplit_x = 1403f;
	public static float powerupSplit_y = 742f;
	public static float powerupSplit_width = 618f;
	public static float powerupSplit_height = 341f;
	public static string powerupSplit_value = string.Empty;
	public static Rect powerupSplit_rect = new Rect(1403f, 742f, 618f, 341f);
	
    // powerupGravity
	public static float powerupGravity_x = 1403f;
	public static float powerupGravity_y = 742f;
	public static float powerupGravity_width = 618f;
	public static float powerupGravity_height = 341f;
	public static string powerupGravity_value = string.Empty;
	public static Rect powerupGravity_rect = new Rect(1403f, 742f, 618f, 341f);
	
    // powerupSpawn
	public static float powerupSpawn_x = 1403f;
	public static float powerupSpawn_y = 742f;
	public static float powerupSpawn_width = 618f;
	public static float powerupSpawn_height = 341f;
	public static string powerupSpawn_value = string.Empty;
	public static Rect powerupSpawn_rect = new Rect(1403f, 742f, 618f, 341f);
	

	/// <summary>
	/// Must run before any draw method, because until then the Texture fields hold null.
	/// Resources.Load looks paths up relative to a Resources folder and returns null when no asset
	/// matches.
	/// </summary>
	public static void init()
	{
		if (inited) return;
		inited = true;
		
		powerupTeleport = Resources.Load<Texture>("PowersPsd/powerupTeleport");
		powerupSplit = Resources.Load<Texture>("PowersPsd/powerupSplit");
		powerupGravity = Resources.Load<Texture>("PowersPsd/powerupGravity");
		powerupSpawn = Resources.Load<Texture>("PowersPsd/powerupSpawn");
	}	
	
	public static void draw_powerupTeleport(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		// GUI.color multiplies everything drawn afterwards, so the defaults of 1 leave the texture
		// unchanged and alpha 0.5 draws it half transparent.
		GUI.color = new Color(r,g,b,alpha);
		
		// Only the position takes the offset and the size stays fixed; for example, offsetX 100
		// and offsetY -42 draw at (1503, 700) with size 618 by 341.
		GUI.DrawTexture(new Rect(powerupTeleport_x+offsetX, powerupTeleport_y+offsetY, powerupTeleport_width, powerupTeleport_height), powerupTeleport);
		
		// Restoring the saved color keeps this tint from leaking into later GUI calls in the same
		// OnGUI pass.
		GUI.color = originalGuiColor;
	}

	public static void draw_powerupSplit(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(powerupSplit_x+offsetX, powerupSplit_y+offsetY, powerupSplit_width, powerupSplit_height), powerupSplit);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_powerupGravity(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(powerupGravity_x+offsetX, powerupGravity_y+offsetY, powerupGravity_width, powerupGravity_height), powerupGravity);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_powerupSpawn(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(powerupSpawn_x+offsetX, powerupSpawn_y+offsetY, powerupSpawn_width, powerupSpawn_height), powerupSpawn);
		
		GUI.color = originalGuiColor;
	}
	
	
	/// <summary>
	/// Like every GUI call, this works only inside OnGUI. Spawn is drawn last, so it is the one
	/// left visible on top.
	/// </summary>
	public static void draw_document()
	{
		draw_powerupTeleport(0,0,1, 1, 1, 1);
		draw_powerupSplit(0,0,1, 1, 1, 1);
		draw_powerupGravity(0,0,1, 1, 1, 1);
		draw_powerupSpawn(0,0,1, 1, 1, 1);
	}
}
