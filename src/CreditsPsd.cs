/*
 * Holds the credits screen layout as static fields: six textures loaded from Resources, each with
 * a position and size in a 1920 by 1080 layout space. init fills the textures once. The draw
 * methods then paint each piece with GUI.DrawTexture at its stored rectangle, shifted by an
 * optional offset and tinted by an optional color. draw_document paints all six in a fixed
 * back-to-front order, and button_buttonBack makes the back image clickable. All state is static,
 * so every caller shares one set of textures and coordinates.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CreditsPsd
{
	/// <summary>
	/// Set by the first init call so later calls skip reloading.
	/// </summary>
	private static bool inited = false;
	public static Texture background;
	public static Texture headup;
	public static Texture pine;
	public static Texture credits;
	public static Texture title;
	public static Texture buttonBack;
	
	public static float background_x = 0;
	public static float background_y = 0;
	public static float background_width = 1920;
	public static float background_height = 1080;
	public static string background_value = "";
	public static Rect background_rect = new Rect(0,0,1920,1080);
	
	public static float headup_x = 1728;
	public static float headup_y = 828;
	public static float headup_width = 80;
	public static float headup_height = 170;
	public static string headup_value = "";
	public static Rect headup_rect = new Rect(1728,828,80,170);
	
	public static float pine_x = 1585;
	public static float pine_y = 815;
	public static float pine_width = 112;
	public static float pine_height = 183;
	public static string pine_value = "";
	public static Rect pine_rect = new Rect(1585,815,112,183);
	
	public static float credits_x = 20;
	public static float credits_y = 224;
	public static float credits_width = 1855;
	public static float credits_height = 571;
	public static string credits_value = "";
	public static Rect credits_rect = new Rect(20,224,1855,571);
	
	public static float title_x = 830;
	public static float title_y = 62;
	public static float title_width = 272;
	public static float title_height = 83;
	public static string title_value = "";
	public static Rect title_rect = new Rect(830,62,272,83);
	
	public static float buttonBack_x = 815;
	public static float buttonBack_y = 908;
	public static float buttonBack_width = 284;
	public static float buttonBack_height = 141;
	public static string buttonBack_value = "";
	public static Rect buttonBack_rect = new Rect(815,908,284,141);
	
	/// <summary>
	/// Loads each texture from a path under the CreditsPsd resource folder; the draw methods read
	/// these fields, so this must run before any drawing.
	/// </summary>
	public static void init()
	{
		if (inited)
		{
			return;
		}
		inited = true;
		
		background = Resources.Load<Texture>(@"CreditsPsd/background");
		headup = Resources.Load<Texture>(@"CreditsPsd/headup");
		pine = Resources.Load<Texture>(@"CreditsPsd/pine");
		credits = Resources.Load<Texture>(@"CreditsPsd/credits");
		title = Resources.Load<Texture>(@"CreditsPsd/title");
		buttonBack = Resources.Load<Texture>(@"CreditsPsd/buttonBack");
	}
	
	/// <summary>
	/// Offsets move the image but never resize it. The tint is set only for this one draw, and the
	/// previous GUI.color is put back afterwards so later controls are not tinted.
	/// </summary>
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(background_x + offsetX, background_y + offsetY, background_width, background_height), background);
		
		GUI.color = guiColor;
	}
	
	public static void draw_headup(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(headup_x + offsetX, headup_y + offsetY, headup_width, headup_height), headup);
		
		GUI.color = guiColor;
	}
	
	public static void draw_pine(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(pine_x + offsetX, pine_y + offsetY, pine_width, pine_height), pine);
		
		GUI.color = guiColor;
	}
	
	public static void draw_credits(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(credits_x + offsetX, credits_y + offsetY, credits_width, credits_height), credits);
		
		GUI.color = guiColor;
	}
	
	public static void draw_title(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(title_x + offsetX, title_y + offsetY, title_width, title_height), title);
		
		GUI.color = guiColor;
	}
	
	public static void draw_buttonBack(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		
		GUI.DrawTexture(new Rect(buttonBack_x + offsetX, buttonBack_y + offsetY, buttonBack_width, buttonBack_height), buttonBack);
		
		GUI.color = guiColor;
	}
	
	/// <summary>
	/// Immediate-mode button: it must be called on every GUI event in the same order relative to
	/// other controls, since GetControlID hands out IDs by call order. On Repaint it only draws, on
	/// MouseDown it tests the click, and on other events it returns false.
	/// </summary>
	public static bool button_buttonBack(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
	{
		int buttonID = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(buttonID);
		bool buttonPressed = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonBack(offsetX, offsetY, alpha, r, g, b);
		}
		
		else if (eventType == EventType.MouseDown)
		{
			// The hit area comes from buttonBack_rect, not from the separate float fields used for
			// drawing, so both must be kept in step when the button is moved. For example, an
			// offset of (10, 0) gives a clickable area from x 825 to 1109 and y 908 to 1049.
			Rect buttonRect = buttonBack_rect;
			
			buttonRect.x += offsetX;
			buttonRect.y += offsetY;
			
			// Only the left mouse button counts, and the result is true on press, not on release.
			if (Event.current.button == 0)
			{
				if (buttonRect.Contains(GameCursor.position))
				{
					buttonPressed = true;
					
					// Marks the GUI as changed and consumes the event, so controls handled after
					// this one see it as used.
					GUI.changed = true;
					Event.current.Use();
				}
			}
		}

		return buttonPressed;
	}
	
	/// <summary>
	/// Draws in painter order from the background to the back button, so each later piece appears
	/// over the earlier ones.
	/// </summary>
	public static void draw_document()
	{
		draw_background(0, 0, 1, 1, 1, 1);
		draw_headup(0, 0, 1, 1, 1, 1);
		draw_pine(0, 0, 1, 1, 1, 1);
		draw_credits(0, 0, 1, 1, 1, 1);
		draw_title(0, 0, 1, 1, 1, 1);
		draw_buttonBack(0, 0, 1, 1, 1, 1);
	
	}
}
