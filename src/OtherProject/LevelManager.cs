using UnityEngine;
using UnityEngine.SceneManagement;

namespace OtherProject
{
    public class LevelManager : MonoBehaviour
    {
       /// <summary>
       /// Level numbers above 9 are limited to 9.
       /// </summary>
       public static void LoadLevel(int level)
        {
            if (level > 9)
                level = 9;
            SceneManager.LoadScene(level);
        }
    }
}
