/// <summary>
/// Keeps one multicast delegate for each menu button (play, selection and exit) and invokes it when
/// the matching click method runs. Each Add method appends rather than replaces, so adding the same
/// handler twice makes it run twice per click. A click with no observers registered does nothing.
/// </summary>
public class MainMenuController {
    public delegate void OnButtonClick();

    private OnButtonClick playObservers;
    private OnButtonClick selectionObservers;
    private OnButtonClick exitObservers;

    public MainMenuController() {

    }

    public virtual void AddPlayObserver(OnButtonClick observer) {
        playObservers += observer;
    }

    public virtual void PlayButtonClicked() {
        if(playObservers != null)
        {
            playObservers();
        }
    }

    public virtual void AddSelectionObserver(OnButtonClick observer) {
        selectionObservers += observer;
    }

    public virtual void SelectionButtonClicked() {
        if(selectionObservers != null)
        {
            selectionObservers();
        }
    }

    public virtual void AddExitObserver(OnButtonClick observer) {
        exitObservers += observer;
    }

    public virtual void ExitButtonClicked() {
        if(exitObservers != null)
        {
            exitObservers();
        }
    }
}
