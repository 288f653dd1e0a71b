/*
 * Plays the whole game through headlessly, doing the engine host's part. Scenes.Boot hooks scene
 * building, a fixed tick and a gyro tilt are set, and scene 0 is loaded. From then on, control
 * alternates between stepping frames with RunUntil or Frame and calling the game's button handlers
 * and contact methods directly. Each result is printed through Say, stamped with the shared frame
 * counter, which Frame also uses to end music tracks.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the host's part (loads scene 0, feeds a tilt, runs frames, clicks buttons and
/// delivers contacts) and plays the game through, printing what the game's objects show.
/// </summary>
public static class Program {
    /// <summary>
    /// Counts every Frame call; Say prints it, and Frame uses it to end the music on each 150th
    /// frame.
    /// </summary>
    private static int frames;
    /// <summary>
    /// Holds the music source's isPlaying as it stood after the previous frame, so each clip start
    /// is reported only once.
    /// </summary>
    private static bool musicPlaying;

    public static void Main() {
        // Boot comes first because its Host.Reset gives a fresh engine and it registers Build;
        // scenes must be built before anything here asks for their objects.
        Scenes.Boot();
        SceneManager.sceneLoaded += (scene, mode) => Say($"scene {scene.buildIndex} loaded");
        SceneManager.sceneUnloaded += scene => Say($"scene {scene.buildIndex} unloaded");
        // At 0.02 s a frame, RunUntil's cap of about 1000 frames allows roughly 20 s of game time
        // per wait.
        Time.deltaTime = 0.02f;
        Input.gyro.gravity = new Vector3(0.5f, -0.25f, -0.8f);
        SceneManager.LoadScene(0);

        RunUntil(() => GameObject.FindGameObjectWithTag("Fader") != null);
        // One more frame so the fader, which appeared on the previous frame, has run Awake and
        // Start; GameTests expects alpha 1 at this point.
        Frame();
        Say("splash: fader alpha " + Fader());
        // GameTests measures this fade at 50 to 51 frames.
        RunUntil(() => Fader() == 0f);
        Say("splash: fader alpha 0, the splash shows");
        RunUntil(() => GameObject.FindObjectOfType<MainMenu>() != null);
        // The extra frame lets MainMenu run Start before its handler is called.
        Frame();
        Say("menu: Play");
        GameObject.FindObjectOfType<MainMenu>().PlayButtonClicked();
        Say("score " + Scenes.score.text);

        // One PlayLevel per level scene, from 4 up to sceneCountInBuildSettings - 1. With Boot's 9
        // scenes that is five levels (4 to 8), each ended by the correct hole.
        for (int level = 4; level < SceneManager.sceneCountInBuildSettings; level++) {
            PlayLevel();
        }
        RunUntil(() => GameObject.FindObjectOfType<Credits>() != null);
        Frame();
        Say($"credits: level UI alpha {Scenes.levelUI.alpha}, score {Scenes.score.text}");
        Say("return button");
        Scenes.mirlini.ReturnToMain();
        RunUntil(() => GameObject.FindObjectOfType<MainMenu>() != null);
        Frame();
        Say("menu: Exit");
        GameObject.FindObjectOfType<MainMenu>().ExitButtonClicked();
        while (!Application.quitRequested) {
            Frame();
        }
        Say("the game asked to quit");
    }

    /// <summary>
    /// Plays the current level by calling its objects directly, covering only what that scene has:
    /// the ring in 5, the spot light in 6 and the wall in 7.
    /// </summary>
    private static void PlayLevel() {
        // A new level is recognised when the goal text changes, because each level scene has its
        // own goal text.
        string lastGoal = Scenes.goal.text;
        RunUntil(() => Scenes.goal.text != lastGoal);
        Say($"level: {Scenes.goal.text}; ambient light {RenderSettings.ambientIntensity}");
        Rigidbody body = Scenes.marble.GetComponent<Rigidbody>();
        // The Rigidbody only sums added forces, so clearing it first makes the next print one
        // frame's push.
        body.force = Vector3.zero;
        Frame();
        Say($"force on the marble in one step {body.force}");

        Scenes.marble.transform.position = new Vector3(3f, 0f, 2f);
        Drop(Scenes.wrongHole);
        Say($"wrong hole from (3.00, 0.00, 2.00): marble back at {Scenes.marble.transform.position}, score {Scenes.score.text}");
        UnlockRing ring = GameObject.FindObjectOfType<UnlockRing>();
        if (ring != null) {
            float stayed = 0f;
            // Each pass is one frame of the marble staying in the ring, adding 0.02 s; with the
            // ring's 2 s that is about 100 passes.
            while (!Scenes.correctHole.IsCorrectHole()) {
                ring.OnTriggerStay(Scenes.marble.GetComponent<Collider>());
                stayed += Time.deltaTime;
                Frame();
            }
            Say($"ring unlocked after {stayed:F2} s in it");
        }
        PlayerSpotLight spotLight = GameObject.FindObjectOfType<PlayerSpotLight>();
        if (spotLight != null) {
            Scenes.marble.transform.position = new Vector3(-2f, 0f, 4f);
            Frame();
            Say($"marble at {Scenes.marble.transform.position}, spot light at {spotLight.transform.position}");
        }
        InvisibleWall wall = GameObject.FindObjectOfType<InvisibleWall>();
        if (wall != null) {
            MeshRenderer wallRenderer = wall.GetComponent<MeshRenderer>();
            Say($"wall shows: {wallRenderer.enabled}");
            // Both sides of the contact are delivered by hand: the marble plays its wall clip and
            // the wall shows itself.
            Scenes.marble.OnCollisionEnter(new Collision(wall.gameObject));
            wall.OnCollisionEnter(new Collision(Scenes.marble.gameObject));
            Sound();
            Say($"bumped the wall; wall shows: {wallRenderer.enabled}");
        }
        Drop(Scenes.correctHole);
        Say($"correct hole: score {Scenes.score.text}");
    }

    private static void Drop(Hole hole) {
        // Hands the hole's collider straight to the marble as a trigger contact; no physics runs
        // here.
        Scenes.marble.OnTriggerEnter(hole.GetComponent<Collider>());
        Sound();
    }

    /// <summary>A sound effect is short: it is reported and ended at once.</summary>
    private static void Sound() {
        // Stopping at once means the next isPlaying check only sees a clip started later.
        AudioSource source = Scenes.marble.GetComponent<AudioSource>();
        if (source.isPlaying) {
            Say("clip starts: " + source.clip.name);
            source.Stop();
        }
    }

    private static float Fader() {
        return GameObject.FindGameObjectWithTag("Fader").GetComponent<UnityEngine.UI.Image>().color.a;
    }

    private static void RunUntil(Func<bool> done) {
        // Checks done before each frame, so no frame runs if it already holds. The loop throws
        // once it has run 1001 frames.
        for (int i = 0; !done(); i++) {
            if (i > 1000) {
                throw new TimeoutException("the game did not get there");
            }
            Frame();
        }
    }

    /// <summary>One frame; a music track ends after 150 frames.</summary>
    private static void Frame() {
        frames++;
        Host.RunFrame();
        // Reports only the frame on which the music went from stopped to playing.
        if (Scenes.music.isPlaying && !musicPlaying) {
            Say("clip starts: " + Scenes.music.clip.name);
        }
        // Ending the track here lets MusicPlayer start the next clip on a later frame.
        if (frames % 150 == 0) {
            Scenes.music.Stop();
        }
        musicPlaying = Scenes.music.isPlaying;
    }

    private static void Say(string line) {
        Console.WriteLine($"[frame {frames,4}] {line}");
    }
}
