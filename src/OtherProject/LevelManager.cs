/*
 * Loads a scene by build index, capping any index above Constants.MAX_LEVEL at MAX_LEVEL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OtherProject
{
    public class LevelManager : MonoBehaviour
    {
       public static void LoadLevel(int level)
        {
            if (level > Constants.MAX_LEVEL)
                level = Constants.MAX_LEVEL;
            SceneManager.LoadScene(level);
        }
    }
}
