/*
 * Builds the game flow and acts as its scene entry point. Start fills in a default service,
 * MirliniController and UIStringFactory unless Construct injected them. It then initializes the
 * controller with the UI references and passes the controller's own LoadSplashScreen as the first
 * state. Update runs whatever state the controller currently holds once per frame, and
 * ReturnToMain forwards the return button's click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mirlini : MonoBehaviour {
    [SerializeField]
    private CanvasGroup levelUI;
    [SerializeField]
    private CanvasGroup returnButtonGroup;
    [SerializeField]
    private float splashDelay = 3f;
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text goalText;

    private MirliniController controller;
    private IUnityService unityService;
    private UIStringFactory stringFactory;

    public void Start() {
        if(unityService == null) {
            unityService = new UnityService();
        }
        if(controller == null) {
            controller = new MirliniController();
        }
        if(stringFactory == null) {
            stringFactory = new UIStringFactory();
        }

        // Initialize parses the current text of scoreText as an integer, so the score label must
        // hold a number before Start runs.
        controller.Initialize(unityService, splashDelay, levelUI, returnButtonGroup, scoreText, goalText, controller.LoadSplashScreen, stringFactory);
    }

    public void Update() {
        controller.RunCurrentState();
    }

    public void Construct(MirliniController gameController, IUnityService service, CanvasGroup levelUICanvasGroup, CanvasGroup returnButton, Text score, Text goal, UIStringFactory uiFactory) {
        controller = gameController;
        unityService = service;
        levelUI = levelUICanvasGroup;
        returnButtonGroup = returnButton;
        scoreText = score;
        goalText = goal;
        stringFactory = uiFactory;
    }

    public void ReturnToMain() {
        controller.OnReturnButtonClicked();
    }
}
