/*
 * Holds the marble's tuning and sound settings and turns input into forces. ProcessInput maps
 * horizontal input to z and negated vertical input to x, both scaled by speed. DownwardForce is a
 * constant pull of the same magnitude. Contacts are filtered by tag: a wall plays the collision
 * clip, and a hole plays the drop clip and then notifies observers with that hole's correctness
 * and points.
 */
using UnityEngine;

public class MarbleController {
    public delegate void OnBallDropped(bool isCorrectHole, int pointValue);

    private OnBallDropped ballDroppedObservers;
    private float speed;
    private AudioSource audioSource;
    private AudioClip collisionSound;
    private AudioClip dropSound;
    private Transform marble;
    private Vector3 startPosition;

    public MarbleController() {

    }

    public virtual void Initialize(float marbleSpeed, AudioSource soundPlayer, AudioClip wallClip, AudioClip holeClip, Transform marbleTransform) {
        speed = marbleSpeed;
        audioSource = soundPlayer;
        collisionSound = wallClip;
        dropSound = holeClip;
        marble = marbleTransform;
        startPosition = marble.position;
    }

    public virtual Vector3 ProcessInput(float horizontal, float vertical) {
        // With speed 30, horizontal 1 and vertical 0.5 give a force of (-15, 0, 30).
        Vector3 forceVector = new Vector3(-vertical, 0f, horizontal);
        return forceVector * speed;
    }

    public virtual Vector3 DownwardForce() {
        return Vector3.down * speed;
    }

    public virtual Vector3 CalculateSunRotation(float horizontal, float vertical) {
        return new Vector3(horizontal * -60f, 0f, vertical * -60f);
    }

    public void OnCollision(GameObject other) {
        if(other.tag == "Wall") {
            audioSource.clip = collisionSound;
            audioSource.Play();
        }
    }

    public void OnTrigger(GameObject other) {
        if(other.tag == "Hole") {
            audioSource.clip = dropSound;
            audioSource.Play();

            NotifyObservers(other.GetComponent<Hole>());
        }
    }

    private void NotifyObservers(Hole hole) {
        // A hole-tagged object without a Hole component still plays the drop sound but notifies
        // nobody.
        if(ballDroppedObservers != null && hole != null) {
            ballDroppedObservers(hole.IsCorrectHole(), hole.GetPointValue());
        }
    }

    public virtual void AddBallDropObservers(OnBallDropped onBallDropped) {
        ballDroppedObservers += onBallDropped;
    }

    public virtual void ResetPosition() {
        marble.position = startPosition;
    }
}
