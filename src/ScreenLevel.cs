/*
 * Holds screen numbers from 0 to 10, with seven level entries between OPTIONS and CREDITS, plus a
 * separate offset constant of 2.
 */
using UnityEngine;

public class ScreenLevel {
    public const int INDEX_TO_LEVEL_OFFSET = 2;

    public const int MAIN_MENU = 0;
    public const int SELECT_LEVEL = 1;
    public const int OPTIONS = 2;
    public const int LEVEL1 = 3;
    public const int LEVEL2 = 4;
    public const int LEVEL3 = 5;
    public const int LEVEL4 = 6;
    public const int LEVEL5 = 7;
    public const int LEVEL6 = 8;
    public const int LEVEL7 = 9;
    public const int CREDITS = 10;
}
