/*
 * Unlocks a Hole once colliders have stayed in this trigger for requiredTimeInSec in a row.
 * Leaving resets the count, and after unlocking the indicators swap and counting stops.
 */
using UnityEngine;
using OtherProject;

namespace OldProject
{
    public class UnlockRing : MonoBehaviour
    {
        [SerializeField] private GameObject correctIndicator;
        [SerializeField] private GameObject incorrectIndicator;
        [SerializeField] private float requiredTimeInSec = 2;
        [SerializeField] private OtherProject.Hole lockedHole;
        
        private float timer;
        private bool isUnlocked;

        public void Start()
        {
            correctIndicator.SetActive(false);
            incorrectIndicator.SetActive(true);
        }
    
        public void OnTriggerStay(Collider other)
        {
            if (isUnlocked)
                return;
        
            // Runs once per physics step for each collider inside, where Time.deltaTime gives the
            // fixed step.
            timer += Time.deltaTime;

            if (timer >= requiredTimeInSec)
            {
                lockedHole.UnlockHole();
                timer = 0;
            
                isUnlocked = true;
            
                correctIndicator.SetActive(true);
                incorrectIndicator.SetActive(false);
            }
        }

        /// <summary>
        /// Any collider leaving resets the count, even if another is still inside.
        /// </summary>
        public void OnTriggerExit(Collider other) => timer = 0;
    }
}
