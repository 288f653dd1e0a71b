/*
 * Loads the main menu scene through LevelManager when FadeComplete is invoked.
 */
using UnityEngine;

namespace OtherProject
{
    public class FadeScript : MonoBehaviour
    {
        public void FadeComplete() => LevelManager.LoadLevel(Constants.MAIN_MENU);
    }
}
