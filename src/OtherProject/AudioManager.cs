using UnityEngine;

namespace OtherProject {
    /// <summary>
    /// Plays the background clips in a cycle and keeps playing across scene loads.
    /// </summary>
    public class AudioManager : MonoBehaviour {
        [SerializeField]
        private AudioClip[] backgroundClips;

        private int index;
        private AudioSource audioSource;
        private static AudioManager instance;

        public void Awake() {
            // A copy made by a later visit to this scene removes itself, so only one plays.
            if(instance != null) {
                Destroy(gameObject);
                return;
            }
            instance = this;
            // Survives scene loads, so the music keeps going between scenes.
            DontDestroyOnLoad(gameObject);
            audioSource = GetComponent<AudioSource>();
        }

        // Use this for initialization
        public void Start() {
            // An empty clip array throws here.
            audioSource.clip = backgroundClips[0];
            audioSource.Play();
            audioSource.loop = false;
        }

        // Update is called once per frame
        public void Update() {
            // The next clip starts only after the current one stops, wrapping to the first after
            // the last.
            if(!audioSource.isPlaying) {
                index++;
                if(index > backgroundClips.Length - 1) {
                    index = 0;
                }

                audioSource.clip = backgroundClips[index];
                audioSource.Play();
            }
        }
    }
}
