/*
 * Implements IUnityService over Unity's static APIs. Gyro gravity x and y serve as horizontal and
 * vertical input, scenes load additively and unload asynchronously, and scene-unload observers
 * attach to SceneManager.sceneUnloaded.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UnityService : IUnityService
{
    public UnityService()
    {
        // Enabled here so gravity readings are live for the input getters.
        Input.gyro.enabled = true;
    }
    
    public float GetHorizontalInput()
    {
        return Input.gyro.gravity.x;
    }

    public float GetVerticalInput()
    {
        return Input.gyro.gravity.y;
    }

    public float GetDeltaTime()    
    {
        return Time.deltaTime;
    }

    public bool GetButtonDown(string buttonName)
    {
        return Input.GetButtonDown(buttonName);
    }

    public void LoadScene(int sceneIndex)
    {
        // Additive mode keeps already loaded scenes open alongside the new one.
        SceneManager.LoadScene(sceneIndex, LoadSceneMode.Additive);
    }

    public void UnloadScene(int sceneIndex)
    {
        SceneManager.UnloadSceneAsync(sceneIndex);
    }
    
    public void UnloadAllScenes()
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            // Build index 0 is kept loaded; every other open scene gets an unload request.
            if (scene.buildIndex != 0)
                SceneManager.UnloadSceneAsync(scene.buildIndex);
        }
    }
    
    public void ExitApplication()
    {
        Application.Quit();
    }

    public int GetNumberOfLevels()
    {
        // Counts every scene in build settings, index 0 included.
        return SceneManager.sceneCountInBuildSettings;
    }

    public void SetAmbientIntensity(float intensity)
    {
        RenderSettings.ambientIntensity = intensity;
    }

    public void AddSceneUnloadedObserver(UnityAction<Scene> observer)
    {
        // The observer is called on each scene unload until removed with RemoveUnloadedObserver.
        SceneManager.sceneUnloaded += observer;
    }

    public void RemoveUnloadedObserver(UnityAction<Scene> observer)
    {
        SceneManager.sceneUnloaded -= observer;
    }       
}
