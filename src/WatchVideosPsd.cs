/// <summary>
/// Draws one screen from fixed pixel rectangles on a 1920 by 1080 layout, using Unity's
/// immediate-mode GUI: a full background, a centred panel with four image buttons and a title slot,
/// and a stats panel on the right made of one texture and fourteen empty boxes. init loads the
/// textures once into static fields, and the draw methods must run after it and inside an OnGUI
/// pass. Until then the texture fields are null. Each element's draw method builds its Rect from
/// the element's _x, _y, _width and _height fields plus an optional offset. It tints through
/// GUI.color and then restores the previous colour. draw_globalStats draws the stats group
/// together, and draw_document draws every element once at default settings.
/// </summary>
public class WatchVideosPsd
{
    /// <summary>
    /// Nothing to set up per instance, because all state and methods are static; callers use the
    /// type directly.
    /// </summary>
    public WatchVideosPsd()
    {
    }

    /// <summary>
    /// Guards init so the Resources.Load calls run once per process, however many times init is
    /// called.
    /// </summary>
    private static bool inited = false;
    /// <summary>
    /// Texture fields stay null until init runs; draw methods read them directly and do not call
    /// init themselves.
    /// </summary>
    public static UnityEngine.Texture background;
    public static UnityEngine.Texture box;
    public static UnityEngine.Texture outro2;
    public static UnityEngine.Texture outro1;
    public static UnityEngine.Texture intro;
    public static UnityEngine.Texture back;
    public static UnityEngine.Texture globalStats_background;

    public static float background_x = 0.0f;
    public static float background_y = 0.0f;
    /// <summary>
    /// The background spans the whole 1920 by 1080 reference size, and these values are used as
    /// pixels with no scaling here.
    /// </summary>
    public static float background_width = 1920.0f;
    public static float background_height = 1080.0f;
    /// <summary>
    /// The _value strings start empty and are not read by any draw method in this class.
    /// </summary>
    public static string background_value = string.Empty;
    /// <summary>
    /// Draw methods build a fresh Rect from the four float fields, so changing only a _rect field
    /// does not move what they draw.
    /// </summary>
    public static UnityEngine.Rect background_rect = new UnityEngine.Rect(0.0f, 0.0f, 1920.0f, 1080.0f);

    /// <summary>
    /// Panel spans x 667 to 1251, so its horizontal centre is 959; the buttons and title below
    /// share that centre.
    /// </summary>
    public static float box_x = 667.0f;
    public static float box_y = 124.0f;
    public static float box_width = 584.0f;
    public static float box_height = 828.0f;
    public static string box_value = string.Empty;
    public static UnityEngine.Rect box_rect = new UnityEngine.Rect(667.0f, 124.0f, 584.0f, 828.0f);

    /// <summary>
    /// Buttons are 284 wide at x 817, and 817 + 284 / 2 = 959 matches the panel centre.
    /// </summary>
    public static float outro2_x = 817.0f;
    public static float outro2_y = 570.0f;
    public static float outro2_width = 284.0f;
    public static float outro2_height = 141.0f;
    public static string outro2_value = string.Empty;
    public static UnityEngine.Rect outro2_rect = new UnityEngine.Rect(817.0f, 570.0f, 284.0f, 141.0f);

    public static float outro1_x = 817.0f;
    public static float outro1_y = 468.0f;
    public static float outro1_width = 284.0f;
    public static float outro1_height = 141.0f;
    public static string outro1_value = string.Empty;
    public static UnityEngine.Rect outro1_rect = new UnityEngine.Rect(817.0f, 468.0f, 284.0f, 141.0f);

    /// <summary>
    /// The intro button sits highest, at y 304, just below the title slot, which ends at 202 + 111
    /// = 313.
    /// </summary>
    public static float intro_x = 817.0f;
    public static float intro_y = 304.0f;
    public static float intro_width = 284.0f;
    public static float intro_height = 141.0f;
    public static string intro_value = string.Empty;
    public static UnityEngine.Rect intro_rect = new UnityEngine.Rect(817.0f, 304.0f, 284.0f, 141.0f);

    /// <summary>
    /// Back is the lowest button: 730 + 141 = 871, inside the panel bottom at 124 + 828 = 952.
    /// </summary>
    public static float back_x = 817.0f;
    public static float back_y = 730.0f;
    public static float back_width = 284.0f;
    public static float back_height = 141.0f;
    public static string back_value = string.Empty;
    public static UnityEngine.Rect back_rect = new UnityEngine.Rect(817.0f, 730.0f, 284.0f, 141.0f);

    /// <summary>
    /// Title slot is 476 wide at x 721, and 721 + 238 = 959, so it is centred on the panel like the
    /// buttons.
    /// </summary>
    public static float title_area_x = 721.0f;
    public static float title_area_y = 202.0f;
    public static float title_area_width = 476.0f;
    public static float title_area_height = 111.0f;
    public static string title_area_value = string.Empty;
    public static UnityEngine.Rect title_area_rect = new UnityEngine.Rect(721.0f, 202.0f, 476.0f, 111.0f);

    /// <summary>
    /// The stats group outline matches globalStats_background exactly, x 1359 to 1691 and y 273 to
    /// 807.
    /// </summary>
    public static float globalStats_x = 1359.0f;
    public static float globalStats_y = 273.0f;
    public static float globalStats_width = 332.0f;
    public static float globalStats_height = 534.0f;
    public static string globalStats_value = string.Empty;
    public static UnityEngine.Rect globalStats_rect = new UnityEngine.Rect(1359.0f, 273.0f, 332.0f, 534.0f);

    /// <summary>
    /// The stats background texture covers the same rectangle as the group, so the boxes drawn
    /// after it land on top of it.
    /// </summary>
    public static float globalStats_background_x = 1359.0f;
    public static float globalStats_background_y = 273.0f;
    public static float globalStats_background_width = 332.0f;
    public static float globalStats_background_height = 534.0f;
    public static string globalStats_background_value = string.Empty;
    public static UnityEngine.Rect globalStats_background_rect = new UnityEngine.Rect(1359.0f, 273.0f, 332.0f, 534.0f);

    /// <summary>
    /// The taunts, skullsUber and skullsNormal boxes form one row at y 496, at x 1423, 1499 and
    /// 1576 from left to right.
    /// </summary>
    public static float globalStats_taunts_area_x = 1576.0f;
    public static float globalStats_taunts_area_y = 496.0f;
    public static float globalStats_taunts_area_width = 57.0f;
    public static float globalStats_taunts_area_height = 44.0f;
    public static string globalStats_taunts_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_taunts_area_rect = new UnityEngine.Rect(1576.0f, 496.0f, 57.0f, 44.0f);

    public static float globalStats_skullsUber_area_x = 1499.0f;
    public static float globalStats_skullsUber_area_y = 496.0f;
    public static float globalStats_skullsUber_area_width = 59.0f;
    public static float globalStats_skullsUber_area_height = 44.0f;
    public static string globalStats_skullsUber_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_skullsUber_area_rect = new UnityEngine.Rect(1499.0f, 496.0f, 59.0f, 44.0f);

    public static float globalStats_skullsNormal_area_x = 1423.0f;
    public static float globalStats_skullsNormal_area_y = 496.0f;
    public static float globalStats_skullsNormal_area_width = 55.0f;
    public static float globalStats_skullsNormal_area_height = 44.0f;
    public static string globalStats_skullsNormal_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_skullsNormal_area_rect = new UnityEngine.Rect(1423.0f, 496.0f, 55.0f, 44.0f);

    /// <summary>
    /// The total row at y 393 pairs a wide text box at x 1418 with this value box at x 1573.
    /// </summary>
    public static float globalStats_totalValue_area_x = 1573.0f;
    public static float globalStats_totalValue_area_y = 393.0f;
    public static float globalStats_totalValue_area_width = 58.0f;
    public static float globalStats_totalValue_area_height = 44.0f;
    public static string globalStats_totalValue_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_totalValue_area_rect = new UnityEngine.Rect(1573.0f, 393.0f, 58.0f, 44.0f);

    public static float globalStats_totalText_area_x = 1418.0f;
    public static float globalStats_totalText_area_y = 393.0f;
    public static float globalStats_totalText_area_width = 136.0f;
    public static float globalStats_totalText_area_height = 44.0f;
    public static string globalStats_totalText_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_totalText_area_rect = new UnityEngine.Rect(1418.0f, 393.0f, 136.0f, 44.0f);

    /// <summary>
    /// Zone name box sits above the total row: 343 + 41 = 384, leaving 9 px before y 393.
    /// </summary>
    public static float globalStats_zoneName_area_x = 1429.0f;
    public static float globalStats_zoneName_area_y = 343.0f;
    public static float globalStats_zoneName_area_width = 202.0f;
    public static float globalStats_zoneName_area_height = 41.0f;
    public static string globalStats_zoneName_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_zoneName_area_rect = new UnityEngine.Rect(1429.0f, 343.0f, 202.0f, 41.0f);

    /// <summary>
    /// The label boxes form four rows at y 552, 603, 654 and 705, spaced 51 apart with height 44,
    /// leaving 7 px gaps.
    /// </summary>
    public static float globalStats_tries_area_x = 1420.0f;
    public static float globalStats_tries_area_y = 705.0f;
    public static float globalStats_tries_area_width = 113.0f;
    public static float globalStats_tries_area_height = 44.0f;
    public static string globalStats_tries_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_tries_area_rect = new UnityEngine.Rect(1420.0f, 705.0f, 113.0f, 44.0f);

    public static float globalStats_deaths_area_x = 1420.0f;
    public static float globalStats_deaths_area_y = 654.0f;
    public static float globalStats_deaths_area_width = 113.0f;
    public static float globalStats_deaths_area_height = 44.0f;
    public static string globalStats_deaths_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_deaths_area_rect = new UnityEngine.Rect(1420.0f, 654.0f, 113.0f, 44.0f);

    public static float globalStats_restarts_area_x = 1419.0f;
    public static float globalStats_restarts_area_y = 603.0f;
    public static float globalStats_restarts_area_width = 114.0f;
    public static float globalStats_restarts_area_height = 44.0f;
    public static string globalStats_restarts_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_restarts_area_rect = new UnityEngine.Rect(1419.0f, 603.0f, 114.0f, 44.0f);

    public static float globalStats_finishes_area_x = 1419.0f;
    public static float globalStats_finishes_area_y = 552.0f;
    public static float globalStats_finishes_area_width = 114.0f;
    public static float globalStats_finishes_area_height = 44.0f;
    public static string globalStats_finishes_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_finishes_area_rect = new UnityEngine.Rect(1419.0f, 552.0f, 114.0f, 44.0f);

    /// <summary>
    /// Value boxes start at x 1548, and the label column ends at 1420 + 113 = 1533, leaving a 15 px
    /// gap between columns.
    /// </summary>
    public static float globalStats_triesValue_area_x = 1548.0f;
    public static float globalStats_triesValue_area_y = 705.0f;
    public static float globalStats_triesValue_area_width = 85.0f;
    public static float globalStats_triesValue_area_height = 44.0f;
    public static string globalStats_triesValue_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_triesValue_area_rect = new UnityEngine.Rect(1548.0f, 705.0f, 85.0f, 44.0f);

    public static float globalStats_deathsValue_area_x = 1548.0f;
    public static float globalStats_deathsValue_area_y = 654.0f;
    public static float globalStats_deathsValue_area_width = 85.0f;
    public static float globalStats_deathsValue_area_height = 44.0f;
    public static string globalStats_deathsValue_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_deathsValue_area_rect = new UnityEngine.Rect(1548.0f, 654.0f, 85.0f, 44.0f);

    public static float globalStats_restartsValue_area_x = 1548.0f;
    public static float globalStats_restartsValue_area_y = 603.0f;
    public static float globalStats_restartsValue_area_width = 85.0f;
    public static float globalStats_restartsValue_area_height = 44.0f;
    public static string globalStats_restartsValue_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_restartsValue_area_rect = new UnityEngine.Rect(1548.0f, 603.0f, 85.0f, 44.0f);

    public static float globalStats_finishesValue_area_x = 1548.0f;
    public static float globalStats_finishesValue_area_y = 552.0f;
    public static float globalStats_finishesValue_area_width = 85.0f;
    public static float globalStats_finishesValue_area_height = 44.0f;
    public static string globalStats_finishesValue_area_value = string.Empty;
    public static UnityEngine.Rect globalStats_finishesValue_area_rect = new UnityEngine.Rect(1548.0f, 552.0f, 85.0f, 44.0f);
    /// <summary>
    /// Loads the textures from Resources paths under WatchVideosPsd, and callers must run it before
    /// any draw method that uses a texture.
    /// </summary>
    public static void init()
    {
        // A second call returns here without reloading, so the texture fields keep the objects
        // from the first call.
        if (inited)
        {
            return;
        }
        // The flag is set before loading, so a call that hits a missing asset is not retried;
        // Resources.Load returns null for a missing path, and the field stays null.
        inited = true;

        // Resources.Load resolves these paths inside Resources folders, without a file extension.
        background = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/background");
        box = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/box");
        outro2 = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/outro2");
        outro1 = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/outro2");
        intro = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/outro2");
        back = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/outro2");
        globalStats_background = UnityEngine.Resources.Load<UnityEngine.Texture>("WatchVideosPsd/globalStats_background");
    }

    /// <summary>
    /// Draws the texture at its layout position moved by offsetX and offsetY, tinted by r, g, b and
    /// alpha; the defaults give an untinted, opaque draw at the stored position.
    /// </summary>
    public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        // Saves the current GUI tint so the method can restore it and leave later GUI calls
        // unchanged.
        UnityEngine.Color original = UnityEngine.GUI.color;
        // GUI.color multiplies whatever is drawn next, so alpha 0.5 with r = g = b = 1 draws the
        // texture half transparent in its own colours.
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        // Offset moves the rectangle and leaves its size alone: offsetX 10 and offsetY -20 give
        // Rect(10, -20, 1920, 1080).
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(background_x+offsetX, background_y+offsetY, background_width, background_height), background);
        // Restoring here keeps the tint local to this one element; every single-element draw
        // method ends the same way.
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Same pattern as draw_background; for example, draw_box(10, -20) draws at Rect(677, 104, 584,
    /// 828).
    /// </summary>
    public static void draw_box(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(box_x+offsetX, box_y+offsetY, box_width, box_height), box);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Draws the outro2 texture in the lower middle of the panel with the usual offset and tint
    /// parameters.
    /// </summary>
    public static void draw_outro2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(outro2_x+offsetX, outro2_y+offsetY, outro2_width, outro2_height), outro2);
        UnityEngine.GUI.color = original;

    }

    public static void draw_outro1(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(outro1_x+offsetX, outro1_y+offsetY, outro1_width, outro1_height), outro1);
        UnityEngine.GUI.color = original;

    }

    public static void draw_intro(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(intro_x+offsetX, intro_y+offsetY, intro_width, intro_height), intro);
        UnityEngine.GUI.color = original;

    }

    public static void draw_back(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(back_x+offsetX, back_y+offsetY, back_width, back_height), back);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// The title slot has no texture; it draws an empty GUI.Box using the current GUI skin, tinted
    /// like the textures.
    /// </summary>
    public static void draw_title_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        // The empty string gives a box with no label; text for this slot would have to be drawn by
        // other code.
        UnityEngine.GUI.Box(new UnityEngine.Rect(title_area_x+offsetX, title_area_y+offsetY, title_area_width, title_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Draws the whole stats group with one shared offset and tint, so the group moves and fades as
    /// a unit.
    /// </summary>
    public static void draw_globalStats(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        // The background goes first because later IMGUI calls paint over earlier ones; if it moved
        // later in the list, it would cover the boxes.
        draw_globalStats_background(offsetX, offsetY, alpha, r, g, b);
        // The remaining fourteen calls draw empty GUI boxes over the background, and their order
        // among themselves only matters where boxes overlap.
        draw_globalStats_taunts_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_skullsUber_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_skullsNormal_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_totalValue_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_totalText_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_zoneName_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_tries_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_deaths_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_restarts_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_finishes_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_triesValue_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_deathsValue_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_restartsValue_area(offsetX, offsetY, alpha, r, g, b);
        draw_globalStats_finishesValue_area(offsetX, offsetY, alpha, r, g, b);
    }

    /// <summary>
    /// This is the only textured element in the stats group, drawn across the full group rectangle.
    /// </summary>
    public static void draw_globalStats_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(globalStats_background_x+offsetX, globalStats_background_y+offsetY, globalStats_background_width, globalStats_background_height), globalStats_background);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Like every stats box below it, this draws an empty skinned box and not a texture, so it
    /// needs nothing from init.
    /// </summary>
    public static void draw_globalStats_taunts_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_taunts_area_x+offsetX, globalStats_taunts_area_y+offsetY, globalStats_taunts_area_width, globalStats_taunts_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_skullsUber_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_skullsUber_area_x+offsetX, globalStats_skullsUber_area_y+offsetY, globalStats_skullsUber_area_width, globalStats_skullsUber_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_skullsNormal_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_skullsNormal_area_x+offsetX, globalStats_skullsNormal_area_y+offsetY, globalStats_skullsNormal_area_width, globalStats_skullsNormal_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_totalValue_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_totalValue_area_x+offsetX, globalStats_totalValue_area_y+offsetY, globalStats_totalValue_area_width, globalStats_totalValue_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_totalText_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_totalText_area_x+offsetX, globalStats_totalText_area_y+offsetY, globalStats_totalText_area_width, globalStats_totalText_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_zoneName_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_zoneName_area_x+offsetX, globalStats_zoneName_area_y+offsetY, globalStats_zoneName_area_width, globalStats_zoneName_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// The label boxes, this one and the next three, share the left column of the stats group.
    /// </summary>
    public static void draw_globalStats_tries_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_tries_area_x+offsetX, globalStats_tries_area_y+offsetY, globalStats_tries_area_width, globalStats_tries_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_deaths_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_deaths_area_x+offsetX, globalStats_deaths_area_y+offsetY, globalStats_deaths_area_width, globalStats_deaths_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_restarts_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_restarts_area_x+offsetX, globalStats_restarts_area_y+offsetY, globalStats_restarts_area_width, globalStats_restarts_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_finishes_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_finishes_area_x+offsetX, globalStats_finishes_area_y+offsetY, globalStats_finishes_area_width, globalStats_finishes_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// The value boxes, this one and the next three, share the right column, each level with the
    /// label box at the same y.
    /// </summary>
    public static void draw_globalStats_triesValue_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_triesValue_area_x+offsetX, globalStats_triesValue_area_y+offsetY, globalStats_triesValue_area_width, globalStats_triesValue_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_deathsValue_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_deathsValue_area_x+offsetX, globalStats_deathsValue_area_y+offsetY, globalStats_deathsValue_area_width, globalStats_deathsValue_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    public static void draw_globalStats_restartsValue_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_restartsValue_area_x+offsetX, globalStats_restartsValue_area_y+offsetY, globalStats_restartsValue_area_width, globalStats_restartsValue_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Last box in the stats group; with zero offset it draws at Rect(1548, 552, 85, 44).
    /// </summary>
    public static void draw_globalStats_finishesValue_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        UnityEngine.Color original = UnityEngine.GUI.color;
        UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);
        UnityEngine.GUI.Box(new UnityEngine.Rect(globalStats_finishesValue_area_x+offsetX, globalStats_finishesValue_area_y+offsetY, globalStats_finishesValue_area_width, globalStats_finishesValue_area_height), string.Empty);
        UnityEngine.GUI.color = original;

    }

    /// <summary>
    /// Draws every element once, in back-to-front order, with no offset and a white opaque tint, so
    /// the screen appears exactly at its stored coordinates.
    /// </summary>
    public static void draw_document()
    {
        // The full-screen background must come first, or it would hide everything drawn before it.
        draw_background(0, 0, 1, 1, 1, 1);
        draw_box(0, 0, 1, 1, 1, 1);
        draw_outro2(0, 0, 1, 1, 1, 1);
        draw_outro1(0, 0, 1, 1, 1, 1);
        draw_intro(0, 0, 1, 1, 1, 1);
        draw_back(0, 0, 1, 1, 1, 1);
        draw_title_area(0, 0, 1, 1, 1, 1);
        // These calls match the body of draw_globalStats, written out with the default arguments.
        draw_globalStats_background(0, 0, 1, 1, 1, 1);
        draw_globalStats_taunts_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_skullsUber_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_skullsNormal_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_totalValue_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_totalText_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_zoneName_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_tries_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_deaths_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_restarts_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_finishes_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_triesValue_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_deathsValue_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_restartsValue_area(0, 0, 1, 1, 1, 1);
        draw_globalStats_finishesValue_area(0, 0, 1, 1, 1, 1);
    }
}
