/*
 * Exposes the main menu's play, selection and exit buttons as a scene component. Each click method
 * forwards to a MainMenuController, which invokes the observers registered through the matching
 * Add method. Start creates a default controller unless Construct injected one. Observers can
 * therefore be added only after Start or Construct has set the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    private MainMenuController controller;

    public void Start() {
        if(controller == null) {
            controller = new MainMenuController();
        }
    }

    public void Construct(MainMenuController mainMenuController) {
        controller = mainMenuController;
    }

    public void AddPlayObserver(MainMenuController.OnButtonClick observer) {
        controller.AddPlayObserver(observer);
    }

    public void PlayButtonClicked() {
        controller.PlayButtonClicked();
    }

    public void AddSelectionObserver(MainMenuController.OnButtonClick observer) {
        controller.AddSelectionObserver(observer);
    }

    public void SelectionButtonClicked() {
        controller.SelectionButtonClicked();
    }

    public void AddExitObserver(MainMenuController.OnButtonClick observer) {
        controller.AddExitObserver(observer);
    }

    public void ExitButtonClicked() {
        controller.ExitButtonClicked();
    }
}
