/*
 * Holds two preference key strings as static, reassignable fields.
 */
using UnityEngine;

public class PreferenceConsts {
    public static string HIGHEST = "Highest";
    public static string LEVEL_PREFIX = "Level_";
}
