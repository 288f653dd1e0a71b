/*
 * Collects fade-complete callbacks in a multicast delegate and invokes all of them, in the order
 * they were added, when FadeComplete is called. With no callbacks registered, the call does
 * nothing.
 */
using UnityEngine;

public class LogoFadeIn : MonoBehaviour {
    public delegate void OnFadeComplete();

    private OnFadeComplete onFadeCompleteObservers;

    public void AddObserver(OnFadeComplete observer) {
        onFadeCompleteObservers += observer;
    }

    public void FadeComplete() {
        if(onFadeCompleteObservers != null) {
            onFadeCompleteObservers();
        }
    }
}
