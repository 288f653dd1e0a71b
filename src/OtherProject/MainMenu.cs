/*
 * Main menu handlers: quit the app, start at LEVEL_1, or open zone selection.
 */
using UnityEngine;

namespace OtherProject
{
    public class MainMenu : MonoBehaviour
    {
        public void Quit() => Application.Quit();

        public void Play() => LevelManager.LoadLevel(Constants.LEVEL_1);

        public void SelectZone() => LevelManager.LoadLevel(Constants.ZONE_SELECTION);

    }
}
