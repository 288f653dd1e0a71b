/*
 * Abstracts input, frame time, scene loading and unloading, application exit, ambient light and
 * scene-unload notifications behind one interface, which UnityService implements over Unity's
 * static APIs.
 */
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public interface IUnityService
{
    float GetHorizontalInput();
    float GetVerticalInput();
    float GetDeltaTime();
    bool GetButtonDown(string buttonName);

    void LoadScene(int sceneIndex);
    void UnloadScene(int sceneIndex);
    void UnloadAllScenes();
    void ExitApplication();

    int GetNumberOfLevels();
    void SetAmbientIntensity(float intensity);

    void AddSceneUnloadedObserver(UnityAction<Scene> observer);
    void RemoveUnloadedObserver(UnityAction<Scene> observer);
}
