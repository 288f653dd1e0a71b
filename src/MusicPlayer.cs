/*
 * Plays background music in sequence. Start gives a MusicPlayerController the object's AudioSource
 * and the clip list, creating a default controller and AudioManager unless Construct injected
 * them. Every frame, Update asks the controller to start the next clip if nothing is playing.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {
    [SerializeField]
    private AudioClip[] backgroundMusic;

    private AudioManager audioManager;
    private MusicPlayerController controller;

    public void Construct(AudioManager manager, MusicPlayerController musicPlayerController, AudioClip[] musicList) {
        audioManager = manager;
        controller = musicPlayerController;
        backgroundMusic = musicList;
    }

    public void Start() {
        if(controller == null) {
            controller = new MusicPlayerController();
        }
        if(audioManager == null) {
            audioManager = new AudioManager();
        }
        controller.Initialize(audioManager, GetComponent<AudioSource>(), backgroundMusic);
    }

    public void Update() {
        controller.PlayNextClip();
    }
}
