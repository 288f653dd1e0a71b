using UnityEngine;

namespace OtherProject
{
    /// <summary>
    /// Stores the chosen zone before loading scene 3, so scene 3 can read it.
    /// </summary>
    public class ZoneSelection : MonoBehaviour
    {
        public void ReturnToMain() => LevelManager.LoadLevel(1);

        public void LoadLevel(int zoneSelected)
        {
            GameManager.selectedZone = zoneSelected;
            LevelManager.LoadLevel(3);
        }
    }
}
