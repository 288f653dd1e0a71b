/*
 * Holds static values shared across scenes: the current level, which starts at 2, the score and
 * the selected zone.
 */
using UnityEngine;

namespace OtherProject {
    public class GameManager : MonoBehaviour {
        public static int currentLevel = 2;
        public static int score;
        public static int selectedZone;
    }
}
