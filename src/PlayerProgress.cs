/*
 * Holds the PlayerPrefs keys shared by the menus and players, and the level names, whose entry 0
 * is a placeholder so level numbers 1 to 3 index them directly.
 */
using UnityEngine;

public class PlayerProgress
{
	public int lastLevel = 0;
	public int currentLevel = 0;

    public static string PLAYERPREF_CURRENT_LEVEL = "currentLevel";
	public static string PLAYERPREF_PLAYER_1_SELECTED = "PLAYER_1_SELECTED";
	public static string PLAYERPREF_PLAYER_2_SELECTED = "PLAYER_2_SELECTED";
	public static string PLAYERPREF_PLAYER_3_SELECTED = "PLAYER_3_SELECTED";
	public static string PLAYERPREF_PLAYER_4_SELECTED = "PLAYER_4_SELECTED";
	public static string[] PLAYERPREF_LEVELNAMES =
		new string[] { "NONE_LEVEL_START_AT_ONE_NOT_ZERO", "Stand by me", "Die Hard", "Over the top" };
}
