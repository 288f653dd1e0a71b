using System;
using DalnoRo.Gameplay;
using DalnoRo.Interface;
using OtherProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The older scripts, each on objects that the test builds as a scene would hold them.
/// </summary>
public class OldScriptTests {
    /// <summary>
    /// xUnit creates a new instance for each test, so Host is reset before every test and no
    /// objects or frame state carry over between them.
    /// </summary>
    public OldScriptTests() {
        Host.Reset();
    }

    /// <summary>
    /// Fails unless exactly one scene is open, then returns that scene's build index so a test can
    /// check which scene a button loaded.
    /// </summary>
    private static int OnlyScene() {
        Assert.Equal(1, SceneManager.sceneCount);
        return SceneManager.GetSceneAt(0).buildIndex;
    }

    [Fact]
    public void BoardTiltsWithinItsLimitsAndGravityFollowsTheBoard() {
        // Loads scene 4 first, which the board's camera switch depends on in this test.
        SceneManager.LoadScene(4);
        GameObject desktopCamera = new GameObject();
        GameObject mobileCamera = new GameObject();
        // Only the mobile camera starts inactive, so the assertions show the script swapping which
        // camera is active.
        mobileCamera.SetActive(false);
        GameObject board = new GameObject();
        board.AddComponent<InputControls>().SetField("desktopCamera", desktopCamera).SetField("mobileCamera", mobileCamera);
        // Acceleration (4, -6) is expected to give a tilt of 6 around x and 4 around z, which is
        // inside the limits.
        Input.acceleration = new Vector3(4f, -6f, 0f);
        Host.RunFrame();
        Assert.False(desktopCamera.activeSelf);
        Assert.True(mobileCamera.activeSelf);
        Assert.True(Input.gyro.enabled);
        Assert.Equal("(6.00, 0.00, 4.00)", board.transform.rotation.eulerAngles.ToString());
        // Gravity must point along the board's local down at 75 times Earth gravity, so tilting
        // the board tilts the pull on the marble.
        Assert.Equal((-board.transform.up * (9.81f * 75)).ToString(), Physics.gravity.ToString());
        // Acceleration (40, 25) goes past the limits, and the tilt is expected to be capped at 10
        // around z and -10 around x, which Unity reports as 350.
        Input.acceleration = new Vector3(40f, 25f, 0f);
        Host.RunFrame();
        Assert.Equal("(350.00, 0.00, 10.00)", board.transform.rotation.eulerAngles.ToString());
        Assert.Equal((-board.transform.up * (9.81f * 75)).ToString(), Physics.gravity.ToString());
        // Reloading scene 4 and building a second board with both cameras active checks that
        // gravity still follows the new board.
        SceneManager.LoadScene(4);
        board = new GameObject();
        board.AddComponent<InputControls>().SetField("desktopCamera", new GameObject()).SetField("mobileCamera", new GameObject());
        Host.RunFrame();
        Assert.Equal((-board.transform.up * (9.81f * 75)).ToString(), Physics.gravity.ToString());
    }

    [Fact]
    public void QuitButtonsAskTheApplicationToQuit() {
        new GameObject().AddComponent<QuitButton>().Quit();
        Assert.True(Application.quitRequested);
        // Clearing the flag proves that the second quit request comes from the MainMenu script
        // alone.
        Application.quitRequested = false;
        new GameObject().AddComponent<OtherProject.MainMenu>().Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void OldMarblePushesAlongTheGyroAndSoundsOnWallsAndHoles() {
        GameObject ball = new GameObject();
        Rigidbody body = ball.AddComponent<Rigidbody>();
        AudioSource source = ball.AddComponent<AudioSource>();
        GameObject sun = new GameObject();
        AudioClip tink = new AudioClip("Tink");
        AudioClip drop = new AudioClip("Drop");
        MarbleOld marble = ball.AddComponent<MarbleOld>().SetField("sun", sun).SetField("tinkSound", tink).SetField("dropSound", drop);
        // The gyro's gravity reading sets both the push on the marble and the sun's rotation in
        // the same frame.
        Input.gyro.gravity = new Vector3(0.5f, -0.25f, 0f);
        Host.RunFrame();
        Assert.Equal("(7.50, -30.00, 15.00)", body.force.ToString());
        Assert.Equal("(330.00, 0.00, 15.00)", sun.transform.rotation.eulerAngles.ToString());
        // A collision with a Wall-tagged object should set the tink clip, and a trigger from a
        // Hole-tagged object should set the drop clip.
        marble.OnCollisionEnter(new Collision(new GameObject() { tag = "Wall" }));
        Assert.Same(tink, source.clip);
        marble.OnTriggerEnter(new GameObject() { tag = "Hole" }.AddComponent<Collider>());
        Assert.Same(drop, source.clip);
    }

    [Fact]
    public void OldButtonsLoadTheirScenesCappedAtNine() {
        GameObject buttons = new GameObject();
        OtherProject.MainMenu menu = buttons.AddComponent<OtherProject.MainMenu>();
        ZoneSelection zones = buttons.AddComponent<ZoneSelection>();
        LevelSelection levels = buttons.AddComponent<LevelSelection>();
        menu.Play();
        Assert.Equal(4, OnlyScene());
        menu.SelectZone();
        Assert.Equal(2, OnlyScene());
        // Zone 1 loads scene 3 and also records the zone in GameManager.selectedZone.
        zones.LoadLevel(1);
        Assert.Equal(3, OnlyScene());
        Assert.Equal(1, OtherProject.GameManager.selectedZone);
        // Level 2 loads scene 6, while level 7 would go past the last scene and is capped at scene
        // 9.
        levels.LoadLevel(2);
        Assert.Equal(6, OnlyScene());
        levels.LoadLevel(7);
        Assert.Equal(9, OnlyScene());
        // Each of these handlers has to return to scene 1 from scene 5, whichever script it
        // belongs to.
        Action[] backToMain = { buttons.AddComponent<OtherProject.Credits>().ReturnToMain, buttons.AddComponent<OtherProject.LevelScript>().ReturnToMain, levels.ReturnToMain, zones.ReturnToMain, buttons.AddComponent<FadeScript>().FadeComplete };
        foreach (Action back in backToMain) {
            SceneManager.LoadScene(5);
            back();
            Assert.Equal(1, OnlyScene());
        }
        // The Shredder reloads the scene for GameManager.currentLevel when anything enters its
        // trigger.
        OtherProject.GameManager.currentLevel = 7;
        buttons.AddComponent<Shredder>().OnTriggerEnter(new GameObject().AddComponent<Collider>());
        Assert.Equal(7, OnlyScene());
    }

    [Fact]
    public void OldHoleScoresOnlyWhileCorrect() {
        GameObject correct = new GameObject();
        GameObject incorrect = new GameObject();
        OtherProject.Hole hole = new GameObject().AddComponent<OtherProject.Hole>().SetField("correctIndicator", correct).SetField("incorrectIndicator", incorrect);
        // With the score reset to zero, any points come from this test's hole.
        OtherProject.GameManager.score = 0;
        Host.RunFrame();
        Assert.False(correct.activeSelf);
        Assert.True(incorrect.activeSelf);
        Collider ball = new GameObject().AddComponent<Collider>();
        // A hole that is still locked must not score when the ball enters it.
        hole.OnTriggerEnter(ball);
        Assert.Equal(0, OtherProject.GameManager.score);
        hole.UnlockHole();
        Assert.True(correct.activeSelf);
        Assert.False(incorrect.activeSelf);
        hole.OnTriggerEnter(ball);
        Assert.Equal(100, OtherProject.GameManager.score);
    }

    [Fact]
    public void OldUnlockRingOpensItsHoleOnceAfterOneLongEnoughStay() {
        GameObject holeCorrect = new GameObject();
        OtherProject.Hole hole = new GameObject().AddComponent<OtherProject.Hole>().SetField("correctIndicator", holeCorrect).SetField("incorrectIndicator", new GameObject());
        GameObject on = new GameObject();
        GameObject off = new GameObject();
        OldProject.UnlockRing ring = new GameObject().AddComponent<OldProject.UnlockRing>().SetField("correctIndicator", on).SetField("incorrectIndicator", off).SetField("lockedHole", hole);
        // At 0.5 s a frame, three stays add up to 1.5 s and four add up to 2 s, so the needed time
        // lies between those two.
        Time.deltaTime = 0.5f;
        Host.RunFrame();
        Collider ball = new GameObject().AddComponent<Collider>();
        void Stay(int frames) {
            for (int i = 0; i < frames; i++) {
                ring.OnTriggerStay(ball);
            }
        }
        Stay(3);
        // Leaving the ring resets the stay timer, so the next three stays alone are still not
        // enough.
        ring.OnTriggerExit(ball);
        Stay(3);
        Assert.False(on.activeSelf);
        Assert.False(holeCorrect.activeSelf);
        Stay(1);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        Assert.True(holeCorrect.activeSelf);
        // Turning the indicator off by hand and staying again checks that the ring unlocks only
        // once.
        on.SetActive(false);
        Stay(4);
        Assert.False(on.activeSelf);
    }

    [Fact]
    public void OldMusicSurvivesSceneLoadsAndPlaysItsClipsInTurn() {
        SceneManager.LoadScene(0);
        GameObject music = new GameObject();
        AudioSource source = music.AddComponent<AudioSource>();
        // Looping is switched on first so the assertion shows the manager turning it off to play
        // its clips in turn.
        source.loop = true;
        AudioClip[] clips = { new AudioClip("A"), new AudioClip("B") };
        music.AddComponent<OtherProject.AudioManager>().SetField("backgroundClips", clips);
        Host.RunFrame();
        Assert.Same(clips[0], source.clip);
        Assert.False(source.loop);
        // Loading a new scene must not destroy the music object.
        new GameObject().AddComponent<OtherProject.MainMenu>().Play();
        Assert.NotNull(GameObject.FindObjectOfType<OtherProject.AudioManager>());
        ComponentTests.AssertPlaysInTurn(source, clips);
        SceneManager.LoadScene(0);
        GameObject copy = new GameObject();
        AudioSource copySource = copy.AddComponent<AudioSource>();
        // A second manager in a reloaded scene stays silent while the first one keeps playing.
        copy.AddComponent<OtherProject.AudioManager>().SetField("backgroundClips", clips);
        Host.RunFrame();
        Assert.False(copySource.isPlaying);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ScoreDisplayShowsTheScoreEachFrameAndKeepsTheScreenAwake() {
        Text text = new GameObject().AddComponent<Text>();
        text.gameObject.AddComponent<ScoreDisplay>();
        OtherProject.GameManager.score = 250;
        Host.RunFrame();
        Assert.Equal("250", text.text);
        // Besides showing the score, the display keeps the screen from sleeping.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        OtherProject.GameManager.score = 300;
        Host.RunFrame();
        Assert.Equal("300", text.text);
    }

    [Fact]
    public void SpotLightStaysOverTheMarbleAtHeightEight() {
        GameObject marble = new GameObject();
        marble.transform.position = new Vector3(1f, 2f, 3f);
        GameObject spotLight = new GameObject();
        spotLight.AddComponent<SpotLightController>().SetField("marble", marble.transform);
        Host.RunFrame();
        // The light copies the marble's x and z and keeps a height of 8.
        Assert.Equal("(1.00, 8.00, 3.00)", spotLight.transform.position.ToString());
    }

    [Fact]
    public void WallScriptShowsOnceAndOnlyWhenItStartedInvisible() {
        WallScript hidden = new GameObject().AddComponent<WallScript>().SetField("isInvisible", true);
        WallScript shown = new GameObject().AddComponent<WallScript>();
        hidden.gameObject.AddComponent<MeshRenderer>();
        shown.gameObject.AddComponent<MeshRenderer>();
        Host.RunFrame();
        Assert.False(hidden.GetComponent<MeshRenderer>().enabled);
        Assert.True(shown.GetComponent<MeshRenderer>().enabled);
        // A wall that started visible does not turn its renderer back on when something hits it.
        shown.GetComponent<MeshRenderer>().enabled = false;
        shown.OnCollisionEnter(new Collision(new GameObject()));
        Assert.False(shown.GetComponent<MeshRenderer>().enabled);
        hidden.OnCollisionEnter(new Collision(new GameObject()));
        Assert.True(hidden.GetComponent<MeshRenderer>().enabled);
        // After the first hit has shown the hidden wall, a second hit does not turn the renderer
        // back on.
        hidden.GetComponent<MeshRenderer>().enabled = false;
        hidden.OnCollisionEnter(new Collision(new GameObject()));
        Assert.False(hidden.GetComponent<MeshRenderer>().enabled);
    }
}
