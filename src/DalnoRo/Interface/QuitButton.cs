/*
 * Exposes Application.Quit as a public method for UI events.
 */
using UnityEngine;

namespace DalnoRo.Interface
{
    public class QuitButton : MonoBehaviour
    {
        public void Quit() => Application.Quit();   
    }
}
