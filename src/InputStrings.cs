/*
 * Holds the input axis and button names as string constants.
 */
using UnityEngine;

public class InputStrings {
    public const string JUMP = "Jump";
    public const string HORIZONTAL = "Horizontal";
    public const string VERTICAL = "Vertical";
}
