/*
 * Defines three integer constants, 0 to 2, one per difficulty level.
 */
using UnityEngine;

public class DifficultyLevel {
    public const int EASY = 0;
    public const int NORMAL = 1;
    public const int HARD = 2;
}
