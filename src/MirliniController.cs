/*
 * Runs the game as a state machine. currentState holds one HandleState method, RunCurrentState
 * calls it once per frame, and each state either does its work and assigns the next state or
 * waits. The sequence is: load the splash scene, set up the fader, fade in, hold for a set time,
 * fade out, load the main menu and wire it up. Each level then loads, sets up its UI and plays
 * until a ball drop decides the next step, and the flow ends with the credits. Button clicks and
 * ball drops arrive as callbacks that change only the score, the UI and currentState, so scene
 * loads happen only inside states.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MirliniController {
    public delegate void HandleState();

    private IUnityService unityService;
    private Image fader;
    private float splashDelay;
    private float timer;
    private CanvasGroup levelUI;
    private CanvasGroup returnButton;
    private int nextLevel;
    private Text scoreText;
    private Text goalText;
    private int score;
    private HandleState currentState;
    private Marble marble;
    private UIStringFactory stringFactory;

    private enum ScenesToLoad {
        Splash = 1,
        MainMenu = 2,
        Credits = 3,
        FirstLevel = 4
    }

    public MirliniController() {

    }

    public virtual void Initialize(IUnityService service, float delayForSplashScene, CanvasGroup levelUICanvasGroup, CanvasGroup returnButtonGroup, Text textForScore, Text textForGoal, HandleState startState, UIStringFactory uiFactory) {
        unityService = service;
        splashDelay = delayForSplashScene;
        levelUI = levelUICanvasGroup;
        returnButton = returnButtonGroup;
        // Levels start at the FirstLevel scene index, 4, and nextLevel advances by one for each
        // correct drop.
        nextLevel = (int) ScenesToLoad.FirstLevel;
        scoreText = textForScore;
        goalText = textForGoal;
        score = int.Parse(scoreText.text);
        currentState = startState;
        stringFactory = uiFactory;
    }

    public virtual void RunCurrentState() {
        currentState();
    }

    public HandleState GetCurrentState() {
        return currentState;
    }

    public virtual void OnReturnButtonClicked() {
        levelUI.alpha = 0f;
        returnButton.alpha = 0f;
        // Hides the level UI at once and queues LoadMainMenu, which unloads the scenes on the next
        // frame.
        currentState = LoadMainMenu;
    }

    private Color SetAlphaValue(Color currentColor, float newValue) {
        return new Color(currentColor.r, currentColor.g, currentColor.b, newValue);
    }

    public virtual void LoadSplashScreen() {
        unityService.LoadScene((int) ScenesToLoad.Splash);
        currentState = InitializeSplashScreen;
    }

    public virtual void InitializeSplashScreen() {
        // Runs on the frame after LoadSplashScreen. The scene must contain an object tagged Fader
        // that has an Image, and the fader starts fully opaque.
        fader = GameObject.FindGameObjectWithTag("Fader").GetComponent<Image>();
        fader.color = SetAlphaValue(fader.color, 1f);
        currentState = FadeInSplashScene;
    }

    public virtual void FadeInSplashScene() {
        // Alpha drops by one unit per second of frame time, so a fade from 1 takes about one
        // second. For example, a delta of 0.02 takes alpha from 1 to 0.98.
        float currentAlpha = Mathf.Clamp(fader.color.a - unityService.GetDeltaTime(), 0f, 1f);
        fader.color = SetAlphaValue(fader.color, currentAlpha);

        if(currentAlpha <= 0f) {
            timer = 0f;
            currentState = DelayToShowSplashScene;
        }
    }

    public virtual void DelayToShowSplashScene() {
        timer += unityService.GetDeltaTime();

        // The timer was zeroed when the fade-in ended, so with a splashDelay of 3 the splash stays
        // fully visible for about three seconds.
        if(timer >= splashDelay) {
            currentState = FadeOutSplashScreen;
        }
    }

    public virtual void FadeOutSplashScreen() {
        float currentAlpha = Mathf.Clamp(fader.color.a + unityService.GetDeltaTime(), 0f, 1f);
        fader.color = SetAlphaValue(fader.color, currentAlpha);

        if(currentAlpha >= 1f) {
            currentState = LoadMainMenu;
        }
    }

    public virtual void LoadMainMenu() {
        unityService.UnloadAllScenes();
        unityService.LoadScene((int) ScenesToLoad.MainMenu);
        // Resets progress so that every new play starts from the first level scene.
        nextLevel = (int) ScenesToLoad.FirstLevel;
        currentState = SetupMainMenu;
    }

    public virtual void SetupMainMenu() {
        //We can do this because we know only one main menu object will be in the world at once.
        MainMenu mainMenu = MonoBehaviour.FindObjectOfType<MainMenu>();

        // Stays in this state and retries each frame until a MainMenu is found. The state then
        // moves on, so the three observers are attached once per menu load.
        if(mainMenu != null) {
            mainMenu.AddExitObserver(OnExitButtonClicked);
            mainMenu.AddSelectionObserver(OnSelectionButtonClicked);
            mainMenu.AddPlayObserver(OnPlayButtonClicked);
            currentState = DisplayMainMenu;
        }
    }

    public void DisplayMainMenu() {

    }

    public virtual void OnExitButtonClicked() {
        unityService.ExitApplication();
    }

    public virtual void OnSelectionButtonClicked() {

    }

    public virtual void OnPlayButtonClicked() {
        // The score restarts at zero for each new play.
        score = 0;
        scoreText.text = score.ToString();
        currentState = LoadLevel;
    }

    public virtual void LoadLevel() {
        unityService.UnloadAllScenes();
        unityService.LoadScene(nextLevel);
        currentState = SetupLevel;
    }

    public virtual void SetupLevel() {
        levelUI.alpha = 1f;
        returnButton.alpha = 1f;
        goalText.text = stringFactory.GetGoalText(nextLevel);

        // The loaded level must contain a Marble. Its drop events are what move play out of the
        // idle PlayLevel state.
        marble = GameObject.FindObjectOfType<Marble>();
        marble.AddBallDropObserver(OnBallDropped);

        currentState = PlayLevel;
    }

    public virtual void PlayLevel() {}

    public virtual void OnBallDropped(bool inCorrectHole, int pointValue) {
        if (inCorrectHole) {
            score += pointValue;
            scoreText.text = score.ToString();
            // For example, from scene 4 a correct drop sets nextLevel to 5. Once nextLevel reaches
            // the service's level count, the credits load instead of another level.
            nextLevel++;

            if (nextLevel >= unityService.GetNumberOfLevels()) {
                currentState = LoadCredits;
            } else {
                currentState = LoadLevel;
            }
        } else {
            // A wrong hole keeps the same level and only returns the marble to its start position.
            marble.ResetPosition();
        }
    }

    public void LoadCredits() {
        unityService.UnloadAllScenes();
        unityService.LoadScene((int) ScenesToLoad.Credits);
        currentState = ShowCredits;
    }

    public void ShowCredits() {
        // Credits is a final state. It keeps the level UI hidden every frame and never assigns a
        // next state.
        levelUI.alpha = 0f;
    }
}
