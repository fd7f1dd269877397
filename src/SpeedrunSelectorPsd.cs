/*
 * Draws a fixed screen layout with Unity's immediate-mode GUI. Each element has hard-coded
 * position and size fields in a 1920 by 1080 space, plus a draw method that paints it at that
 * spot, shifted by an optional offset and tinted by an optional colour. init loads the textures
 * from Resources into static fields and must run before any texture draw method. Three elements
 * also have button methods, which draw during Repaint and report a left click inside their rect
 * during MouseDown. draw_document paints all elements in a fixed back-to-front order; the _area
 * elements appear only as empty GUI boxes.
 */
using UnityEngine;
 using UnityEngine.Video;

     public class SpeedrunSelectorPsd

    {

	/// <summary>
	/// Textures filled by init; they stay unset until init has run.
	/// </summary>
	public static Texture  darkBackground;
	public static Texture  box;
	public static Texture  buttonPlay;
	public static Texture  buttonBack;
	public static Texture  demoScores;

/// <summary>
/// Set on the first init call so later calls skip the loads; being static, it holds once for the
/// whole class.
/// </summary>
private static bool inited = false;
	public static float darkBackground_x = 0f;
	public static float darkBackground_y = 0f;
	/// <summary>
	/// Full canvas size, so this background covers the whole 1920 by 1080 layout when drawn without
	/// offset.
	/// </summary>
	public static float darkBackground_width = 1920f;
	public static float darkBackground_height = 1080f;

	public static string darkBackground_value = string.Empty;

		/// <summary>
		/// Each _rect field repeats the numbers of the matching _x, _y, _width and _height fields.
		/// Drawing reads the separate float fields, while the button methods hit-test against the
		/// _rect field, so editing only one set moves the picture without its click area, or the
		/// click area without the picture.
		/// </summary>
		public static Rect darkBackground_rect = new Rect(0f,0f,1920f,1080f);
		public static float box_x = 246f;
	public static float box_y = 72f;
	public static float box_width = 882f;
	public static float box_height = 968f;

	public static string box_value = string.Empty;

		public static Rect box_rect = new Rect(246f,72f,882f,968f);
		/// <summary>
		/// The play button spans x 751 to 1035 and y 846 to 987; the back button shares its size
		/// and row, spanning x 344 to 628.
		/// </summary>
		public static float buttonPlay_x = 751f;
	public static float buttonPlay_y = 846f;
	public static float buttonPlay_width = 284f;
	public static float buttonPlay_height = 141f;

	public static string buttonPlay_value = string.Empty;

		public static Rect buttonPlay_rect = new Rect(751f,846f,284f,141f);
		public static float buttonBack_x = 344f;
	public static float buttonBack_y = 846f;
	public static float buttonBack_width = 284f;
	public static float buttonBack_height = 141f;

	public static string buttonBack_value = string.Empty;

		public static Rect buttonBack_rect = new Rect(344f,846f,284f,141f);
		public static float hardcoreHint_area_x = 310f;
	public static float hardcoreHint_area_y = 695f;
	public static float hardcoreHint_area_width = 756f;
	public static float hardcoreHint_area_height = 50f;

	public static string hardcoreHint_area_value = string.Empty;

		public static Rect hardcoreHint_area_rect = new Rect(310f,695f,756f,50f);
		public static float hardcoreCheckbox_area_x = 495f;
	public static float hardcoreCheckbox_area_y = 604f;
	public static float hardcoreCheckbox_area_width = 373f;
	public static float hardcoreCheckbox_area_height = 106f;

	public static string hardcoreCheckbox_area_value = string.Empty;

		public static Rect hardcoreCheckbox_area_rect = new Rect(495f,604f,373f,106f);
		public static float beerCheckbox_area_x = 495f;
	public static float beerCheckbox_area_y = 467f;
	public static float beerCheckbox_area_width = 373f;
	public static float beerCheckbox_area_height = 106f;

	public static string beerCheckbox_area_value = string.Empty;

		public static Rect beerCheckbox_area_rect = new Rect(495f,467f,373f,106f);
		public static float zones_area_x = 301f;
	public static float zones_area_y = 330f;
	public static float zones_area_width = 761f;
	public static float zones_area_height = 106f;

	public static string zones_area_value = string.Empty;

		public static Rect zones_area_rect = new Rect(301f,330f,761f,106f);
		public static float modeTitle_area_x = 300f;
	public static float modeTitle_area_y = 119f;
	public static float modeTitle_area_width = 773f;
	public static float modeTitle_area_height = 131f;

	public static string modeTitle_area_value = string.Empty;

		public static Rect modeTitle_area_rect = new Rect(300f,119f,773f,131f);
		public static float demoScores_x = 1160f;
	public static float demoScores_y = 179f;
	public static float demoScores_width = 520f;
	public static float demoScores_height = 756f;

	public static string demoScores_value = string.Empty;

		public static Rect demoScores_rect = new Rect(1160f,179f,520f,756f);

	/// <summary>
	/// Loads the textures once. The guard flag is set before the loads, so a repeat call returns at
	/// once.
	/// </summary>
	public static void init()
	{
		if(inited) return;

		inited=true;
		
		darkBackground = Resources.Load<Texture>("SpeedrunSelectorPsd/darkBackground");
		box = Resources.Load<Texture>("SpeedrunSelectorPsd/box");
		buttonPlay = Resources.Load<Texture>("SpeedrunSelectorPsd/buttonPlay");
		buttonBack = Resources.Load<Texture>("SpeedrunSelectorPsd/buttonPlay");
		demoScores = Resources.Load<Texture>("SpeedrunSelectorPsd/demoScores");
	}
	
	public static void draw_darkBackground(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		// The tint goes into the shared GUI.color, and the old value is restored afterward so it
		// does not carry into later GUI calls. The default white with alpha 1 leaves the texture
		// unchanged; alpha 0.5 draws it half transparent.
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		// Offsets shift only the position and the size stays fixed, so offsetX 10 puts the
		// 1920-wide image at x 10 to 1930.
		GUI.DrawTexture(new Rect(darkBackground_x + offsetX,darkBackground_y + offsetY, darkBackground_width, darkBackground_height), darkBackground);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_box(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(box_x + offsetX,box_y + offsetY, box_width, box_height), box);
		
		GUI.color = oldGUIColor;
	}
	
	public static bool button_box(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		// A control ID is requested on every event so the ID sequence matches across the Layout,
		// Repaint and input passes; GetTypeForControl then gives the event type as seen by this
		// control.
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		// Drawing happens only in the Repaint pass, and the result stays false there; true can
		// come only from a MouseDown.
		if(eventType == EventType.Repaint)
		{
			draw_box(offsetX, offsetY, alpha,r,g,b);
		}
		else if(eventType == EventType.MouseDown)
		{
			// A copy of the stored rect is moved by the same offsets the drawing uses, so the
			// click area follows the drawn image; with offsetX 20 the box area runs from x 266 to
			// 1148.
			Rect rect = box_rect;
			rect.x+=offsetX; rect.y+=offsetY;
			// Only the left mouse button (0) counts, and the point tested is GameCursor.position
			// rather than the event's own mouse position.
			if (Event.current.button == 0 && rect.Contains( GameCursor.position)) 
			{
				value= true;
				// Using the event stops later controls from also reacting to this click, and
				// GUI.changed lets the caller's change checks see it.
				GUI.changed = true;
				Event.current.Use();
			}
		}
		 return value;
	}

	public static void draw_buttonPlay(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(buttonPlay_x + offsetX,buttonPlay_y + offsetY, buttonPlay_width, buttonPlay_height), buttonPlay);
		
		GUI.color = oldGUIColor;
	}
	
	/// <summary>
	/// Same pattern as button_box, applied to the play button's rect.
	/// </summary>
	public static bool button_buttonPlay(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if(eventType == EventType.Repaint)
		{
			draw_buttonPlay(offsetX, offsetY, alpha,r,g,b);
		}
		else if(eventType == EventType.MouseDown)
		{
			Rect rect = buttonPlay_rect;
			rect.x+=offsetX; rect.y+=offsetY;
			if (Event.current.button == 0 && rect.Contains( GameCursor.position)) 
			{
				value= true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		 return value;
	}

	public static void draw_buttonBack(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(buttonBack_x + offsetX,buttonBack_y + offsetY, buttonBack_width, buttonBack_height), buttonBack);
		
		GUI.color = oldGUIColor;
	}
	
	/// <summary>
	/// Same pattern as button_box, applied to the back button's rect.
	/// </summary>
	public static bool button_buttonBack(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if(eventType == EventType.Repaint)
		{
			draw_buttonBack(offsetX, offsetY, alpha,r,g,b);
		}
		else if(eventType == EventType.MouseDown)
		{
			Rect rect = buttonBack_rect;
			rect.x+=offsetX; rect.y+=offsetY;
			if (Event.current.button == 0 && rect.Contains( GameCursor.position)) 
			{
				value= true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		 return value;
	}

	/// <summary>
	/// The _area elements have no texture; each is drawn as an empty GUI.Box marking its region,
	/// tinted the same way as the textures.
	/// </summary>
	public static void draw_hardcoreHint_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(hardcoreHint_area_x + offsetX,hardcoreHint_area_y + offsetY, hardcoreHint_area_width, hardcoreHint_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_hardcoreCheckbox_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(hardcoreCheckbox_area_x + offsetX,hardcoreCheckbox_area_y + offsetY, hardcoreCheckbox_area_width, hardcoreCheckbox_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_beerCheckbox_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(beerCheckbox_area_x + offsetX,beerCheckbox_area_y + offsetY, beerCheckbox_area_width, beerCheckbox_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_zones_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(zones_area_x + offsetX,zones_area_y + offsetY, zones_area_width, zones_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_modeTitle_area(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.Box(new Rect(modeTitle_area_x + offsetX,modeTitle_area_y + offsetY, modeTitle_area_width, modeTitle_area_height), string.Empty);
		
		GUI.color = oldGUIColor;
	}

	public static void draw_demoScores(float offsetX = 0, float offsetY = 0, float alpha=1f, float r=1f, float g=1f, float b=1f)
	{
		Color oldGUIColor = GUI.color;
		
		GUI.color = new Color(r,g,b,alpha);
		GUI.DrawTexture(new Rect(demoScores_x + offsetX,demoScores_y + offsetY, demoScores_width, demoScores_height), demoScores);
		
		GUI.color = oldGUIColor;
	}


	/// <summary>
	/// Draws every element with default arguments in call order, so later calls paint over earlier
	/// ones: the dark background goes first and the score panel last. No button method is called
	/// here, so this pass draws but reports no clicks.
	/// </summary>
	public static void draw_document()
	{
		draw_darkBackground();
		draw_box();
		draw_buttonPlay();
		draw_buttonBack();
		draw_hardcoreHint_area();
		draw_hardcoreCheckbox_area();
		draw_beerCheckbox_area();
		draw_zones_area();
		draw_modeTitle_area();
		draw_demoScores();
	}

}
