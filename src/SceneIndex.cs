/// <summary>
/// Build indices of the level scenes, as MirliniController plays them from scene 4 up.
/// </summary>
public enum SceneIndex {
    mazeone = 4,
    mazetwo = 5,
    minestartTwo = 6,
    minestartThree = 7,
    minestart = 8
}
