/*
 * Reloads GameManager.currentLevel when any collider enters this trigger, restarting the level.
 */
using UnityEngine;

namespace OtherProject
{
    public class Shredder : MonoBehaviour
    {
        public void OnTriggerEnter(Collider other)
        {
            LevelManager.LoadLevel(GameManager.currentLevel);
        }
    }
}
