/*
 * Wraps one AudioSource behind virtual methods that set a clip, turn looping on or off, play the
 * clip and report whether it is playing. InitializeAudioSource must run first, because every other
 * method reads the stored source.
 */
using UnityEngine;

public class AudioManager {
    private AudioSource audioSource;

    public AudioManager() {
    }

    public virtual void InitializeAudioSource(AudioSource source) {
        audioSource = source;
    }

    public virtual void SetAudioClip(AudioClip clip) {
        audioSource.clip = clip;
    }

    public virtual void PlayClip() {
        audioSource.Play();
    }

    public virtual void EnableLoop(bool setting) {
        audioSource.loop = setting;
    }

    public virtual bool IsClipPlaying() {
        return audioSource.isPlaying;
    }
}
