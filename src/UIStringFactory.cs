/// <summary>
/// Maps a scene index to the goal text for that level by matching SceneIndex enum values. Any index
/// without a case gets "Unknown level", since a C# switch checks every case before falling to
/// default wherever default is written. GetGoalText is virtual, so subclasses can supply other
/// text.
/// </summary>
public class UIStringFactory
{
    public virtual string GetGoalText(int index)
    {
        string temp = string.Empty;
        
        switch (index)
        {
            default:
                temp = "Unknown level";
                break;

            case (int)SceneIndex.mazeone:
                temp = "Goal: Tilt the device to move the marble to the hole";
                break;

            case (int)SceneIndex.mazetwo:
                temp = "Goal: Stay in trigger circle for 2 seconds to unlock hole";
                break;

            case (int)SceneIndex.minestartTwo:
                temp = "Goal: Find your way through the darkness";
                break;

            case (int)SceneIndex.minestartThree:
                temp = "Goal: Find your way through the invisible maze";
                break;

            case (int)SceneIndex.minestart:
                temp = "Regular Test Scene";
                break;
        }
        return temp;
    }
}
