/*
 * Component holding a public flag that marks whether this hole is final.
 */
using UnityEngine;

namespace OldProject {
    public class Hole : MonoBehaviour {

        public bool isFinalHole;

    }
}
