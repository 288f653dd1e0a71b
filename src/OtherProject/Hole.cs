/*
 * Shows one of two indicators depending on whether the hole is correct. While it is correct, it
 * adds its value, 100 by default, to the shared GameManager score. UnlockHole switches the hole to
 * correct at runtime.
 */
using UnityEngine;

namespace OtherProject {
    public class Hole : MonoBehaviour {
        [SerializeField]
        private bool isCorrectHole;
        [SerializeField]
        private GameObject correctIndicator;
        [SerializeField]
        private GameObject incorrectIndicator;
        [SerializeField]
        private int value = 100;

        public void Start() {
            if(isCorrectHole) {
                correctIndicator.SetActive(true);
                incorrectIndicator.SetActive(false);
            } else {
                correctIndicator.SetActive(false);
                incorrectIndicator.SetActive(true);
            }
        }

        /// <summary>
        /// Any collider entering the trigger counts, and each entry adds the value again.
        /// </summary>
        public void OnTriggerEnter(Collider other) {
            if(isCorrectHole) {
                GameManager.score += value;
            }
        }

        public void UnlockHole() {
            isCorrectHole = true;
            correctIndicator.SetActive(true);
            incorrectIndicator.SetActive(false);
        }
    }
}
