/*
 * Holds fixed layout rectangles and textures for one button's layered states and draws them
 * through Unity's immediate-mode GUI. init loads the textures from Resources once, behind a static
 * flag, and has to run before any draw_ or button_ call can show an image. Each draw_ method tints
 * GUI.color, draws one layer at its stored position plus an offset, then restores the color. The
 * button_ methods wrap a draw_ method: they paint it on Repaint and report a left click inside the
 * matching _rect on MouseDown. draw_document paints every layer in a fixed order, so later layers
 * cover earlier ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class ButtonPsd
{
	/// <summary>
	/// Set on the first init call so that every later call returns at once without loading again;
	/// nothing in this class clears it.
	/// </summary>
	private static bool inited = false;
	
	/*
	手柄指引 - hintBackground
	位置、尺寸:(62, 1, 157, 57)
	*/
	public static float hintBackground_x = 62;
	public static float hintBackground_y = 1;
	public static float hintBackground_width = 157;
	public static float hintBackground_height = 57;
	public static string hintBackground_value = "";
	/// <summary>
	/// The _rect fields are read only by the button_ hit tests, while drawing reads the separate
	/// _x, _y, _width and _height fields. They start with equal values, so moving a layer means
	/// updating both.
	/// </summary>
	public static Rect hintBackground_rect = new Rect(62, 1, 157, 57);
	/// <summary>
	/// Stays null until init assigns it.
	/// </summary>
	public static Texture hintBackground;
	
	/*
	手柄点亮区域 - hint_area
	位置、尺寸:(20, 15, 244, 27)
	*/
	public static float hint_area_x = 20;
	public static float hint_area_y = 15;
	public static float hint_area_width = 244;
	public static float hint_area_height = 27;
	public static string hint_area_value = "";
	public static Rect hint_area_rect = new Rect(20, 15, 244, 27);
	
	/*
	白色背景 - normal
	固定位置:(0, 35)
	*/
	public static float normal_x = 0;
	public static float normal_y = 35;
	public static float normal_width = 284;
	public static float normal_height = 106;
	public static string normal_value = "";
	/// <summary>
	/// All nine state layers share this 284 by 106 rect at (0, 35), so they stack exactly on one
	/// another.
	/// </summary>
	public static Rect normal_rect = new Rect(0, 35, 284, 106);
	public static Texture normal;
	
	/*
	焦点背景 - hover
	固定位置:(0, 35)
	*/
	public static float hover_x = 0;
	public static float hover_y = 35;
	public static float hover_width = 284;
	public static float hover_height = 106;
	public static string hover_value = "";
	public static Rect hover_rect = new Rect(0, 35, 284, 106);
	public static Texture hover;
	
	/*
	焦点背景 - down
	固定位置:(0, 35)
	*/
	public static float down_x = 0;
	public static float down_y = 35;
	public static float down_width = 284;
	public static float down_height = 106;
	public static string down_value = "";
	public static Rect down_rect = new Rect(0, 35, 284, 106);
	public static Texture down;
	
	/*
	不可拾起测位置 - normalDisabled
	固定位置:(0, 35)
	*/
	public static float normalDisabled_x = 0;
	public static float normalDisabled_y = 35;
	public static float normalDisabled_width = 284;
	public static float normalDisabled_height = 106;
	public static string normalDisabled_value = "";
	public static Rect normalDisabled_rect = new Rect(0, 35, 284, 106);
	public static Texture normalDisabled;
	
	/*
	不可拾起测焦点 - hoverDisabled
	固定位置:(0, 35)
	*/
	public static float hoverDisabled_x = 0;
	public static float hoverDisabled_y = 35;
	public static float hoverDisabled_width = 284;
	public static float hoverDisabled_height = 106;
	public static string hoverDisabled_value = "";
	public static Rect hoverDisabled_rect = new Rect(0, 35, 284, 106);
	public static Texture hoverDisabled;
	
	/*
	不可拾起测按下背景 - downDisabled
	固定位置:(0, 35)
	*/
	public static float downDisabled_x = 0;
	public static float downDisabled_y = 35;
	public static float downDisabled_width = 284;
	public static float downDisabled_height = 106;
	public static string downDisabled_value = "";
	public static Rect downDisabled_rect = new Rect(0, 35, 284, 106);
	public static Texture downDisabled;
	
	/*
	已选中背景 - normalSelected
	固定位置:(0, 35)
	*/
	public static float normalSelected_x = 0;
	public static float normalSelected_y = 35;
	public static float normalSelected_width = 284;
	public static float normalSelected_height = 106;
	public static string normalSelected_value = "";
	public static Rect normalSelected_rect = new Rect(0, 35, 284, 106);
	public static Texture normalSelected;
	
	/*
	已选中焦点背景 - hoverSelected
	固定位置:(0, 35)
	*/
	public static float hoverSelected_x = 0;
	public static float hoverSelected_y = 35;
	public static float hoverSelected_width = 284;
	public static float hoverSelected_height = 106;
	public static string hoverSelected_value = "";
	public static Rect hoverSelected_rect = new Rect(0, 35, 284, 106);
	public static Texture hoverSelected;
	
	/*
	已选中按下背景 - downSelected
	固定位置:(0, 35)
	*/
	public static float downSelected_x = 0;
	public static float downSelected_y = 35;
	public static float downSelected_width = 284;
	public static float downSelected_height = 106;
	public static string downSelected_value = "";
	public static Rect downSelected_rect = new Rect(0, 35, 284, 106);
	public static Texture downSelected;
	
	public static void init()
	{
		if(inited)
		{
			return;
		}
		inited = true;
		
		// Paths are relative to a Resources folder, and an asset that is not found leaves its
		// field null. hint_area gets no texture here because it is drawn as a GUI.Box instead.
		hintBackground = Resources.Load<Texture>("ButtonPsd/hintBackground");
		normal = Resources.Load<Texture>("ButtonPsd/normal");
		hover = Resources.Load<Texture>("ButtonPsd/hover");
		down = Resources.Load<Texture>("ButtonPsd/down");
		normalDisabled = Resources.Load<Texture>("ButtonPsd/normalDisabled");
		hoverDisabled = Resources.Load<Texture>("ButtonPsd/hoverDisabled");
		downDisabled = Resources.Load<Texture>("ButtonPsd/downDisabled");
		normalSelected = Resources.Load<Texture>("ButtonPsd/normalSelected");
		hoverSelected = Resources.Load<Texture>("ButtonPsd/hoverSelected");
		downSelected = Resources.Load<Texture>("ButtonPsd/downSelected");
	}
	
	/*
	手柄指引
	*/
	public static void draw_hintBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// Saving and restoring GUI.color keeps the tint from leaking into the next GUI call. With
		// the default arguments the color is opaque white, which draws the texture untinted.
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// Only the position follows the offset and the size stays fixed, so offset (10, 20) draws
		// at (72, 21, 157, 57).
		GUI.DrawTexture(new Rect(hintBackground_x + offsetX, hintBackground_y + offsetY, hintBackground_width, hintBackground_height), hintBackground);
		GUI.color = oldColor;
	}
	public static bool button_hintBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// Control IDs come from the order of calls, so callers must make the same GUI calls in the
		// same order on every event pass. GetTypeForControl then reads the current event as seen
		// by this ID.
		int controlID = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		
		bool bDown = false;
		// Drawing happens only in the Repaint pass, and in that pass the method returns false.
		if(eventType == EventType.Repaint)
		{
			draw_hintBackground(offsetX, offsetY, alpha, r, g, b);
		}
		else if(eventType == EventType.MouseDown)
		{
			// Rect is a struct, so this local copy can be shifted by the offset without moving the
			// stored hintBackground_rect.
			Rect rect = hintBackground_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			// Only the left mouse button counts, and the test uses GameCursor.position rather than
			// the event's own mouse position. Rect.Contains includes the left and top edges but
			// not the right and bottom, so with no offset a hit needs x from 62 up to just under
			// 219.
			if(Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				bDown = true;
				GUI.changed = true;
				// Consuming the event keeps controls drawn later in this pass from reacting to the
				// same click. True is returned only during this MouseDown pass.
				Event.current.Use();
			}
		}
		return bDown;
	}
	
	/*
	手柄点亮区域
	*/
	public static void draw_hint_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// The hint area has no texture, so it is shown as an empty, tinted GUI.Box at (20, 15,
		// 244, 27) plus the offset.
		GUI.Box(new Rect(hint_area_x + offsetX, hint_area_y + offsetY, hint_area_width, hint_area_height), "");
		GUI.color = oldColor;
	}
	
	/*
	白色背景
	*/
	public static void draw_normal(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(normal_x + offsetX, normal_y + offsetY, normal_width, normal_height), normal);
		GUI.color = oldColor;
	}
	public static bool button_normal(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int controlID = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		
		bool bDown = false;
		if(eventType == EventType.Repaint)
		{
			draw_normal(offsetX, offsetY, alpha, r, g, b);
		}
		else if(eventType == EventType.MouseDown)
		{
			// With offset (100, 50) the hit rect becomes (100, 85, 284, 106), so a cursor at (150,
			// 100) makes the method return true.
			Rect rect = normal_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				bDown = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return bDown;
	}
	
	/*
	焦点背景
	*/
	public static void draw_hover(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(hover_x + offsetX, hover_y + offsetY, hover_width, hover_height), hover);
		GUI.color = oldColor;
	}
	
	/*
	焦点背景
	*/
	public static void draw_down(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// Like hover, hoverDisabled, downDisabled, hoverSelected and downSelected, this layer has
		// only a draw method and no button_ wrapper.
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(down_x + offsetX, down_y + offsetY, down_width, down_height), down);
		GUI.color = oldColor;
	}
	
	/*
	不可拾起测位置
	*/
	public static void draw_normalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(normalDisabled_x + offsetX, normalDisabled_y + offsetY, normalDisabled_width, normalDisabled_height), normalDisabled);
		GUI.color = oldColor;
	}
	public static bool button_normalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int controlID = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		
		bool bDown = false;
		if(eventType == EventType.Repaint)
		{
			draw_normalDisabled(offsetX, offsetY, alpha, r, g, b);
		}
		else if(eventType == EventType.MouseDown)
		{
			Rect rect = normalDisabled_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				bDown = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return bDown;
	}
	
	/*
	不可拾起测焦点
	*/
	public static void draw_hoverDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(hoverDisabled_x + offsetX, hoverDisabled_y + offsetY, hoverDisabled_width, hoverDisabled_height), hoverDisabled);
		GUI.color = oldColor;
	}
	
	/*
	不可拾起测按下背景
	*/
	public static void draw_downDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(downDisabled_x + offsetX, downDisabled_y + offsetY, downDisabled_width, downDisabled_height), downDisabled);
		GUI.color = oldColor;
	}
	
	/*
	已选中背景
	*/
	public static void draw_normalSelected(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(normalSelected_x + offsetX, normalSelected_y + offsetY, normalSelected_width, normalSelected_height), normalSelected);
		GUI.color = oldColor;
	}
	public static bool button_normalSelected(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int controlID = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		
		bool bDown = false;
		if(eventType == EventType.Repaint)
		{
			draw_normalSelected(offsetX, offsetY, alpha, r, g, b);
		}
		else if(eventType == EventType.MouseDown)
		{
			// The selected state hit-tests the same 284 by 106 area as normal and normalDisabled.
			// Which of these methods a caller invokes decides which texture is painted, not where
			// a click lands.
			Rect rect = normalSelected_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				bDown = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return bDown;
	}
	
	/*
	已选中焦点背景
	*/
	public static void draw_hoverSelected(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(hoverSelected_x + offsetX, hoverSelected_y + offsetY, hoverSelected_width, hoverSelected_height), hoverSelected);
		GUI.color = oldColor;
	}
	
	/*
	已选中按下背景
	*/
	public static void draw_downSelected(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(downSelected_x + offsetX, downSelected_y + offsetY, downSelected_width, downSelected_height), downSelected);
		GUI.color = oldColor;
	}
	
	/*
	绘制整个界面，不包括文字按钮等控件
	*/
	public static void draw_document()
	{
		// Call order is paint order: each call draws over the ones before it. Because the nine
		// state layers share one rect, downSelected is painted last over all of them. Every call
		// uses default arguments, so nothing is offset or tinted.
		draw_hintBackground();
		draw_hint_area();
		draw_normal();
		draw_hover();
		draw_down();
		draw_normalDisabled();
		draw_hoverDisabled();
		draw_downDisabled();
		draw_normalSelected();
		draw_hoverSelected();
		draw_downSelected();
	}
}
