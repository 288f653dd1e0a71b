/*
 * Component that exposes a public level number, which can be set in the inspector.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

    public int level;

    
}
