/*
 * Holds tag names as string constants. Matching a tag by string equality is case-sensitive, so the
 * exact casing here matters.
 */
using UnityEngine;

public class Tag {
    public const string GAME_CONTROLLER = "GameController";
    public const string BOARD = "board";
    public const string HOLE = "hole";
    public const string CONGRATS = "congrats";
    public const string INSTRUCTIONS = "instructions";
    public const string BALL = "ball";
    public const string LEVEL_BUTTON = "levelButton";
}
