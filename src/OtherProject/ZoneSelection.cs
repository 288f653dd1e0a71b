/*
 * Stores the chosen zone in static GameManager.selectedZone before loading level selection, so
 * that scene can read it; can also return to main menu.
 */
using UnityEngine;

namespace OtherProject
{
    public class ZoneSelection : MonoBehaviour
    {
        public void ReturnToMain() => LevelManager.LoadLevel(Constants.MAIN_MENU);

        public void LoadLevel(int zoneSelected)
        {
            GameManager.selectedZone = zoneSelected;
            LevelManager.LoadLevel(Constants.LEVEL_SELECTION);
        }
    }
}
