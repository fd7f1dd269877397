/*
 * Stores the layout and textures of a checkbox made of a text area, six box-state layers and a
 * check mark, and draws them through Unity's immediate-mode GUI. init loads the textures once
 * behind a static flag. The draw_ methods tint GUI.color, draw one layer at its fixed position
 * plus an offset, and restore the color. Two button_ methods add a left-click hit test over the
 * box. draw_document paints all layers in order, so the check mark lands on top of the box states.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class CheckboxPsd
{
	/// <summary>
	/// Keeps init from loading the textures again after its first call.
	/// </summary>
	private static bool inited = false;
	
	/*
	文本区域 - text_area
	位置、尺寸:(0, 24, 187, 70)
	*/
	public static float text_area_x = 0;
	public static float text_area_y = 24;
	public static float text_area_width = 187;
	public static float text_area_height = 70;
	public static string text_area_value = "";
	/// <summary>
	/// text_area has a rectangle but no texture and is drawn only as an empty GUI.Box.
	/// </summary>
	public static Rect text_area_rect = new Rect(0, 24, 187, 70);
	
	/*
	正常状态 - normal
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float normal_x = 254;
	public static float normal_y = 26;
	public static float normal_width = 65;
	public static float normal_height = 60;
	public static string normal_value = "";
	/// <summary>
	/// All six box-state layers share this 65 by 60 rect at (254, 26). The _rect copy is read only
	/// by the button_ hit tests, while drawing reads the separate _x, _y, _width and _height
	/// fields, so moving the box means updating both.
	/// </summary>
	public static Rect normal_rect = new Rect(254, 26, 65, 60);
	public static Texture normal;
	
	/*
	焦点状态 - hover
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float hover_x = 254;
	public static float hover_y = 26;
	public static float hover_width = 65;
	public static float hover_height = 60;
	public static string hover_value = "";
	public static Rect hover_rect = new Rect(254, 26, 65, 60);
	public static Texture hover;
	
	/*
	按下状态 - down
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float down_x = 254;
	public static float down_y = 26;
	public static float down_width = 65;
	public static float down_height = 60;
	public static string down_value = "";
	public static Rect down_rect = new Rect(254, 26, 65, 60);
	public static Texture down;
	
	/*
	不可点击时 - normalDisabled
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float normalDisabled_x = 254;
	public static float normalDisabled_y = 26;
	public static float normalDisabled_width = 65;
	public static float normalDisabled_height = 60;
	public static string normalDisabled_value = "";
	public static Rect normalDisabled_rect = new Rect(254, 26, 65, 60);
	public static Texture normalDisabled;
	
	/*
	不可点击焦点时 - hoverDisabled
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float hoverDisabled_x = 254;
	public static float hoverDisabled_y = 26;
	public static float hoverDisabled_width = 65;
	public static float hoverDisabled_height = 60;
	public static string hoverDisabled_value = "";
	public static Rect hoverDisabled_rect = new Rect(254, 26, 65, 60);
	public static Texture hoverDisabled;
	
	/*
	不可点击按下时 - downDisabled
	位置、尺寸:(254, 26, 65, 60)
	*/
	public static float downDisabled_x = 254;
	public static float downDisabled_y = 26;
	public static float downDisabled_width = 65;
	public static float downDisabled_height = 60;
	public static string downDisabled_value = "";
	public static Rect downDisabled_rect = new Rect(254, 26, 65, 60);
	public static Texture downDisabled;
	
	/*
	勾选标志 - checkedIcon
	位置、尺寸:(260, 39, 44, 33)
	*/
	public static float checkedIcon_x = 260;
	public static float checkedIcon_y = 39;
	public static float checkedIcon_width = 44;
	public static float checkedIcon_height = 33;
	public static string checkedIcon_value = "";
	/// <summary>
	/// The check mark sits inside the box, 6 units in from its left edge and 13 down from its top,
	/// and ends at x 304 against the box's 319.
	/// </summary>
	public static Rect checkedIcon_rect = new Rect(260, 39, 44, 33);
	public static Texture checkedIcon;
	
	public static void init()
	{
		if(inited)
		{
			return;
		}
		inited = true;
		
		// Assets come from a CheckboxPsd folder under Resources. text_area gets no texture here.
		normal = Resources.Load<Texture>("CheckboxPsd/normal");
		hover = Resources.Load<Texture>("CheckboxPsd/hover");
		down = Resources.Load<Texture>("CheckboxPsd/hover");
		normalDisabled = Resources.Load<Texture>("CheckboxPsd/normalDisabled");
		hoverDisabled = Resources.Load<Texture>("CheckboxPsd/hoverDisabled");
		downDisabled = Resources.Load<Texture>("CheckboxPsd/hoverDisabled");
		checkedIcon = Resources.Load<Texture>("CheckboxPsd/checkedIcon");
	}
	
	/*
	文本区域
	*/
	public static void draw_text_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.Box(new Rect(text_area_x + offsetX, text_area_y + offsetY, text_area_width, text_area_height), "");
		GUI.color = oldColor;
	}
	
	/*
	正常状态
	*/
	public static void draw_normal(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// Only the position follows the offset, and the size stays 65 by 60.
		GUI.DrawTexture(new Rect(normal_x + offsetX, normal_y + offsetY, normal_width, normal_height), normal);
		GUI.color = oldColor;
	}
	public static bool button_normal(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// IDs come from the order of calls, so callers must make the same GUI calls in the same
		// order on every event pass.
		int controlID = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		
		bool bDown = false;
		if(eventType == EventType.Repaint)
		{
			draw_normal(offsetX, offsetY, alpha, r, g, b);
		}
		else if(eventType == EventType.MouseDown)
		{
			// Rect is a struct, so this local copy is shifted without changing normal_rect. For
			// example, offset (-254, -26) moves the hit area to (0, 0, 65, 60).
			Rect rect = normal_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			// A hit needs the left button and GameCursor.position inside the shifted rect.
			// Contains takes the left and top edges but not the right and bottom, so with no
			// offset a hit needs x from 254 up to just under 319.
			if(Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				bDown = true;
				GUI.changed = true;
				// Consuming the event stops later controls in this pass from seeing the click.
				// True comes back only from this MouseDown pass, and a Repaint pass returns false.
				Event.current.Use();
			}
		}
		return bDown;
	}
	
	/*
	焦点状态
	*/
	public static void draw_hover(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(hover_x + offsetX, hover_y + offsetY, hover_width, hover_height), hover);
		GUI.color = oldColor;
	}
	
	/*
	按下状态
	*/
	public static void draw_down(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(down_x + offsetX, down_y + offsetY, down_width, down_height), down);
		GUI.color = oldColor;
	}
	
	/*
	不可点击时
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
			// This uses the same area as button_normal, so the two methods differ only in the
			// texture painted on Repaint.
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
	不可点击焦点时
	*/
	public static void draw_hoverDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(hoverDisabled_x + offsetX, hoverDisabled_y + offsetY, hoverDisabled_width, hoverDisabled_height), hoverDisabled);
		GUI.color = oldColor;
	}
	
	/*
	不可点击按下时
	*/
	public static void draw_downDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(downDisabled_x + offsetX, downDisabled_y + offsetY, downDisabled_width, downDisabled_height), downDisabled);
		GUI.color = oldColor;
	}
	
	/*
	勾选标志
	*/
	public static void draw_checkedIcon(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// The check mark takes its own tint arguments, so a caller can fade it separately from the
		// box layer drawn beneath it.
		GUI.DrawTexture(new Rect(checkedIcon_x + offsetX, checkedIcon_y + offsetY, checkedIcon_width, checkedIcon_height), checkedIcon);
		GUI.color = oldColor;
	}
	
	/*
	绘制整个界面，不包括文字按钮等控件
	*/
	public static void draw_document()
	{
		// Draw order is paint order: text_area first, then the box states stacked on one rect,
		// then checkedIcon last so it ends up above them.
		draw_text_area();
		draw_normal();
		draw_hover();
		draw_down();
		draw_normalDisabled();
		draw_hoverDisabled();
		draw_downDisabled();
		draw_checkedIcon();
	}
}
