/*
 * Tests the game's flow across scenes. Each constructor boots the Scenes builder, sets 0.02 s per
 * frame and loads scene 0. Tests then step frames with Run until a condition holds, and act
 * through Mirlini, the menu and the marble. Run counts frames so that timings can be checked in
 * seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, from Mirlini in scene 0, on the scenes that the start builds as they load.
/// </summary>
public class GameTests {
    public GameTests() {
        Scenes.Boot();
        Time.deltaTime = 0.02f;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Returns the number of frames stepped, 0 if done already holds. It fails on reaching the
    /// 1000th frame.
    /// </summary>
    private static int Run(Func<bool> done) {
        int frames = 0;
        while (!done()) {
            Assert.True(++frames < 1000, "the game did not get there");
            Host.RunFrame();
        }
        return frames;
    }

    private static bool Loaded(int index) {
        for (int i = 0; i < SceneManager.sceneCount; i++) {
            if (SceneManager.GetSceneAt(i).buildIndex == index) {
                return true;
            }
        }
        return false;
    }

    private static float FaderAlpha() {
        return GameObject.FindGameObjectWithTag("Fader").GetComponent<Image>().color.a;
    }

    private static MainMenu Menu() {
        // After the menu appears, one more frame lets MainMenu run Start before the caller clicks.
        Run(() => GameObject.FindObjectOfType<MainMenu>() != null);
        Host.RunFrame();
        return GameObject.FindObjectOfType<MainMenu>();
    }

    private static void StartLevel() {
        string lastGoal = Scenes.goal.text;
        Run(() => Scenes.goal.text != lastGoal);
    }

    private static void Drop(Hole hole) {
        Scenes.marble.OnTriggerEnter(hole.GetComponent<Collider>());
    }

    [Fact]
    public void SplashFadesInHoldsForTheDelayAndFadesOutBeforeTheMenu() {
        Host.RunFrame();
        Assert.True(Loaded(1));
        Host.RunFrame();
        Assert.Equal(1f, FaderAlpha());
        // The splash fades in over 50 to 51 frames (about 1 s), holds for 3 s, then fades out over
        // 49 to 50 frames. The menu scene 2 loads only on the frame after alpha returns to 1, and
        // scene 1 unloads then.
        Assert.InRange(Run(() => FaderAlpha() == 0f), 50, 51);
        Assert.InRange(Run(() => FaderAlpha() > 0f) * Time.deltaTime, 3f, 3.05f);
        Assert.InRange(Run(() => FaderAlpha() == 1f), 49, 50);
        Assert.False(Loaded(2));
        Host.RunFrame();
        Assert.False(Loaded(1));
        Assert.True(Loaded(2));
    }

    [Fact]
    public void MenuExitQuitsAndSelectionDoesNothing() {
        MainMenu menu = Menu();
        menu.SelectionButtonClicked();
        Host.RunFrame();
        Assert.True(Loaded(2));
        Assert.False(Application.quitRequested);
        menu.ExitButtonClicked();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayShowsTheLevelAndACorrectHoleScoresAndLoadsTheNext() {
        Menu().PlayButtonClicked();
        StartLevel();
        Assert.True(Loaded(4));
        Assert.Equal("0", Scenes.score.text);
        Assert.Equal(1f, Scenes.levelUI.alpha);
        Assert.Equal(1f, Scenes.returnButton.alpha);
        Assert.Equal("Goal: Tilt the device to move the marble to the hole", Scenes.goal.text);
        Drop(Scenes.correctHole);
        // Scene 4's correct hole is worth (4 - 3) * 100 = 100.
        Assert.Equal("100", Scenes.score.text);
        StartLevel();
        Assert.False(Loaded(4));
        Assert.True(Loaded(5));
    }

    [Fact]
    public void WrongHoleRetriesTheLevelAndTheLastLevelLeadsToTheCredits() {
        // With only five scenes, level 4 is the last, so its correct hole leads to the credits
        // scene 3.
        SceneManager.sceneCountInBuildSettings = 5;
        Menu().PlayButtonClicked();
        StartLevel();
        Scenes.marble.transform.position = new Vector3(3f, 0f, 2f);
        Drop(Scenes.wrongHole);
        // After two frames, level 4 is loaded again with its marble at the origin and the score
        // still 0.
        Host.RunFrame();
        Host.RunFrame();
        Assert.True(Loaded(4));
        Assert.Equal("(0.00, 0.00, 0.00)", Scenes.marble.transform.position.ToString());
        Assert.Equal("0", Scenes.score.text);
        Drop(Scenes.correctHole);
        Run(() => Loaded(3));
        Host.RunFrame();
        Assert.False(Loaded(4));
        Assert.False(Loaded(5));
        Assert.Equal(0f, Scenes.levelUI.alpha);
    }

    [Fact]
    public void ReturnToMainLeavesTheLevelAndPlayStartsOverAtTheFirstLevel() {
        Menu().PlayButtonClicked();
        StartLevel();
        Drop(Scenes.correctHole);
        StartLevel();
        Scenes.mirlini.ReturnToMain();
        // ReturnToMain hides both UI groups at once, before any frame runs.
        Assert.Equal(0f, Scenes.levelUI.alpha);
        Assert.Equal(0f, Scenes.returnButton.alpha);
        MainMenu menu = Menu();
        Assert.False(Loaded(5));
        menu.PlayButtonClicked();
        // Play sets the score back to "0" immediately, before the first level loads.
        Assert.Equal("0", Scenes.score.text);
        StartLevel();
        Assert.True(Loaded(4));
    }

    [Fact]
    public void GoalTextNamesEachLevelScene() {
        UIStringFactory factory = new UIStringFactory();
        Assert.Equal("Goal: Tilt the device to move the marble to the hole", factory.GetGoalText(4));
        Assert.Equal("Goal: Stay in trigger circle for 2 seconds to unlock hole", factory.GetGoalText(5));
        Assert.Equal("Goal: Find your way through the darkness", factory.GetGoalText(6));
        Assert.Equal("Goal: Find your way through the invisible maze", factory.GetGoalText(7));
        Assert.Equal("Regular Test Scene", factory.GetGoalText(8));
        // Scene 3 is not a level, so it gets the fallback text.
        Assert.Equal("Unknown level", factory.GetGoalText(3));
    }
}
