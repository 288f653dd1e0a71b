/*
 * Holds integer constants numbered 0 through 9 in sequence. MAX_LEVEL repeats the value 9 held by
 * CREDITS, so the two compare equal.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
    public const int SPLASH = 0;
    public const int MAIN_MENU = 1;
    public const int ZONE_SELECTION = 2;
    public const int LEVEL_SELECTION = 3;
    public const int LEVEL_1 = 4;
    public const int LEVEL_2 = 5;
    public const int LEVEL_3 = 6;
    public const int LEVEL_4 = 7;
    public const int LEVEL_5 = 8;
    public const int CREDITS = 9;
    public const int MAX_LEVEL = 9;
}
