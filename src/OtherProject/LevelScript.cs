/*
 * Button handler that loads the main menu scene through LevelManager.
 */
using UnityEngine;

namespace OtherProject
{
    public class LevelScript : MonoBehaviour
    {
        public void ReturnToMain() => LevelManager.LoadLevel(Constants.MAIN_MENU);
    }
}
