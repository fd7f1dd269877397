/// <summary>
/// Texts shown by the level selector.
/// </summary>
public class Strings
{
	public static string mainMenu = "Main Menu";

	/// <summary>
	/// The helliku signs of floor 8, slots 3 to 10 (one per LevelSelector.hellikuLevels entry), each
	/// three lines, first line first. The verses are not included: the lines are
	/// left empty.
	/// </summary>
	public static string[][] hellikuCollection =
	{
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" },
		new string[] { "", "", "" }
	};
}
