/*
 * Names the integer ids of input actions, grouped into player-control and menu categories, so
 * callers can pass a named constant instead of a bare number. The ActionIdFieldInfo attribute from
 * Rewired tags each constant with its category and display name for Rewired's tooling.
 */
using Rewired.Dev;

public static class RewiredActions {
    
    // ACTIONS IN THE "Player Controls" CATEGORY

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Move Horizontal")]
    public const int Move_Horizontal = 0;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Move Vertical")]
    public const int Move_Vertical = 1;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Look Horizontal")]
    public const int Look_Horizontal = 2;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Look Vertical")]
    public const int Look_Vertical = 3;

    /// <summary>
    /// Ids do not follow declaration order: Jump is 8, while Walk and MetalFingers, declared after
    /// it, are 6 and 7.
    /// </summary>
    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Jump")]
    public const int Jump = 8;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Walk")]
    public const int Walk = 6;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "MetalFingers")]
    public const int MetalFingers = 7;

    /// <summary>
    /// Fire1 is shown as Fireball and Fire2 as Powerup, so the constant names differ from the
    /// display names.
    /// </summary>
    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Fireball")]
    public const int Fire1 = 4;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Powerup")]
    public const int Fire2 = 5;

    /// <summary>
    /// Ids 9 and 10 are not assigned here; ShowScores resumes at 11.
    /// </summary>
    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "ShowScores")]
    public const int ShowScores = 11;

    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Restart")]
    public const int Restart = 12;

    /// <summary>
    /// SlowTime, at 25, is the highest id and sits in the player category, although the menu ids 13
    /// to 24 fall between it and the other player ids.
    /// </summary>
    [ActionIdFieldInfo(categoryName = "Player Controls", friendlyName = "Slow Time")]
    public const int SlowTime = 25;

    // ACTIONS IN THE "Menu" CATEGORY

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "MenuBuild")]
    public const int MenuBuild = 13;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Menu")]
    public const int Menu = 14;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "GoToMap")]
    public const int GoToMap = 15;

    /// <summary>
    /// Map navigation ids run from 20 to 24; 16 to 19 are not assigned here.
    /// </summary>
    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Map Left")]
    public const int MapLeft = 20;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Map Right")]
    public const int MapRight = 21;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Map Up")]
    public const int MapUp = 22;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Map Down")]
    public const int MapDown = 23;

    [ActionIdFieldInfo(categoryName = "Menu", friendlyName = "Map Confirm")]
    public const int MapConfirm = 24;
}
