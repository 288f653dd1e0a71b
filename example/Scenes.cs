/*
 * Builds each scene's objects as it loads, in place of Unity's scene files, through Build, which
 * Boot hooks onto sceneLoaded. Scene 0 makes the UI, Mirlini and the music player; scene 1 makes
 * the fader, 2 the menu, 3 the credits, and 4 and up a level. The static fields keep the objects
 * last built. The level fields are replaced each time a level loads, so callers always reach the
 * current marble and holes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's scene files hold: the game's nine scenes, each one's objects built as
/// it loads, with the references the host needs to play.
/// </summary>
public static class Scenes {
    public static Mirlini mirlini;
    public static CanvasGroup levelUI;
    public static CanvasGroup returnButton;
    public static Text score;
    public static Text goal;
    public static AudioSource music;
    public static Marble marble;
    public static Hole correctHole;
    public static Hole wrongHole;

    /// <summary>A fresh engine with the build settings; loading scene 0 then starts the game.</summary>
    public static void Boot() {
        Host.Reset();
        // Nine scenes: 0 to 3, then the five levels 4 to 8 that SceneIndex names.
        SceneManager.sceneCountInBuildSettings = 9;
        SceneManager.sceneLoaded += Build;
    }

    private static void Build(Scene scene, LoadSceneMode mode) {
        int index = scene.buildIndex;
        if (index == 0) {
            levelUI = new GameObject("Level UI").AddComponent<CanvasGroup>();
            returnButton = new GameObject("Return Button").AddComponent<CanvasGroup>();
            // Both groups start hidden; GameTests shows Mirlini raising them to 1 during a level
            // and back to 0 at the credits or after ReturnToMain.
            levelUI.alpha = returnButton.alpha = 0f;
            score = new GameObject("Score").AddComponent<Text>();
            // The score starts as "0", the same text GameTests expects right after Play.
            score.text = "0";
            goal = new GameObject("Goal").AddComponent<Text>();
            mirlini = new GameObject("Mirlini").AddComponent<Mirlini>();
            mirlini.Construct(null, null, levelUI, returnButton, score, goal, null);
            GameObject player = new GameObject("Music Player");
            music = player.AddComponent<AudioSource>();
            // Two themes that MusicPlayer plays in turn, wrapping back to the first.
            player.AddComponent<MusicPlayer>().Construct(null, null, new[] { new AudioClip("Theme A"), new AudioClip("Theme B") });
        } else if (index == 1) {
            // Program and GameTests find the fader by this tag.
            new GameObject("Fader") { tag = "Fader" }.AddComponent<Image>();
        } else if (index == 2) {
            new GameObject("Main Menu").AddComponent<MainMenu>();
        } else if (index == 3) {
            new GameObject("Credits").AddComponent<Credits>();
        } else {
            BuildLevel(index);
        }
    }

    /// <summary>Scene 5 locks its correct hole behind a ring, 6 is dark, 7 has an invisible wall.</summary>
    private static void BuildLevel(int index) {
        // The Player tag matters: in ComponentTests only a Player-tagged collider counts toward
        // the unlock ring's time.
        GameObject ball = new GameObject("Marble") { tag = "Player" };
        ball.AddComponent<Collider>();
        ball.AddComponent<AudioSource>();
        marble = ball.AddComponent<Marble>();
        // 30 is the push strength. Tink is the clip played on walls and Drop the clip played on
        // holes, as ComponentTests checks.
        marble.Construct(30f, null, new GameObject("Sun"), null, new AudioClip("Tink"), new AudioClip("Drop"), null);
        // The correct hole is open except in scene 5, where the ring opens it. It is worth (index
        // - 3) * 100 points, so scene 4 gives 100 and scene 8 gives 500.
        correctHole = MakeHole("Correct Hole", index != 5, (index - 3) * 100);
        // The wrong hole's 50 points go to the drop observers; GameTests shows the score staying
        // unchanged.
        wrongHole = MakeHole("Wrong Hole", false, 50);
        if (index == 5) {
            // 2f is the number of seconds the player must stay in the ring to open the correct
            // hole.
            new GameObject("Unlock Ring").AddComponent<UnlockRing>().Construct(null, new GameObject("Unlocked"), new GameObject("Locked"), 2f, correctHole, null);
        }
        if (index == 6) {
            GameObject spotLight = new GameObject("Spot Light");
            // Height 10. ComponentTests shows the light taking the player's x and z while keeping
            // its own y.
            spotLight.transform.position = new Vector3(0f, 10f, 0f);
            spotLight.AddComponent<PlayerSpotLight>().Construct(ball, null, null);
        }
        if (index == 7) {
            GameObject wall = new GameObject("Invisible Wall") { tag = "Wall" };
            // The wall starts unseen; its first collision turns the renderer on.
            wall.AddComponent<MeshRenderer>().enabled = false;
            wall.AddComponent<InvisibleWall>();
        }
    }

    private static Hole MakeHole(string name, bool isCorrect, int points) {
        // Each hole gets its own pair of indicator objects, which Hole shows or hides by its
        // status.
        GameObject hole = new GameObject(name) { tag = "Hole" };
        hole.AddComponent<Collider>();
        Hole component = hole.AddComponent<Hole>();
        component.Construct(isCorrect, new GameObject("Correct Indicator"), new GameObject("Incorrect Indicator"), null, points);
        return component;
    }
}
