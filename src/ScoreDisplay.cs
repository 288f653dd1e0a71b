/*
 * Writes GameManager.score into this object's Text each frame; Awake also keeps the screen from
 * sleeping.
 */
using UnityEngine;
using UnityEngine.UI;
using OtherProject;

public class ScoreDisplay : MonoBehaviour
{
    private Text display;

    public void Awake()
    {
        display = GetComponent<Text>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void Update() => display.text = OtherProject.GameManager.score.ToString();
}
