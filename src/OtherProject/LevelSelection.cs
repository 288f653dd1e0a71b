/*
 * Menu handlers: return to main menu, or load the chosen level counted from Constants.LEVEL_1.
 */
using UnityEngine;

namespace OtherProject
{
    public class LevelSelection : MonoBehaviour
    {
        public void ReturnToMain() => LevelManager.LoadLevel(Constants.MAIN_MENU);

        public void LoadLevel(int levelSelected) => LevelManager.LoadLevel(levelSelected + Constants.LEVEL_1);
        
    }
} 
