/*
 * Cycles through a playlist one clip at a time. nextIndex holds the position of the clip to play
 * next. The list must not be empty, because the first call indexes it directly.
 */
using UnityEngine;

public class MusicPlayerController {
    private AudioManager manager;
    private AudioClip[] musicPlayList;
    private int nextIndex;

    public MusicPlayerController() {

    }

    public virtual void Initialize(AudioManager audioManager, AudioSource audioSource, AudioClip[] musicList) {
        manager = audioManager;
        manager.InitializeAudioSource(audioSource);
        musicPlayList = musicList;
        nextIndex = 0;
    }

    public virtual void PlayNextClip() {
        //We don't want to switch the clip unless the previous clip has finished playing.
        if(manager.IsClipPlaying()) {
            return;
        }

        manager.SetAudioClip(musicPlayList[nextIndex]);
        nextIndex++;

        // Wraps back to the start, so with three clips the order is 0, 1, 2, 0. Looping is turned
        // off so that each clip ends and lets the next one start.
        if(nextIndex >= musicPlayList.Length) {
            nextIndex = 0;
        }

        manager.EnableLoop(false);
        manager.PlayClip();
    }
}
