// Stand-in for the Unity engine: scenes and scene loading, UnityAction. Not Unity itself.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode {
        Single,
        Additive
    }

    /// <summary>
    /// Loads at once: sceneLoaded is where the host builds the scene's objects, which belong to it.
    /// Unloading destroys them, except those given to DontDestroyOnLoad.
    /// </summary>
    public static class SceneManager {
        private static readonly List<int> loaded = new List<int>();
        private static int loading = -1;

        /// <summary>
        /// A plain field that the host sets, where Unity's is a read-only property.
        /// </summary>
        public static int sceneCountInBuildSettings;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static int sceneCount => loaded.Count;
        internal static int activeIndex => loading >= 0 ? loading : loaded.Count > 0 ? loaded[0] : -1;

        public static Scene GetSceneAt(int index) {
            return new Scene { buildIndex = loaded[index] };
        }

        public static void LoadScene(int sceneBuildIndex) {
            LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        }

        /// <summary>Single unloads every loaded scene first.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) {
            if (mode == LoadSceneMode.Single) {
                foreach (int index in loaded.ToArray()) {
                    UnloadSceneAsync(index);
                }
            }
            loaded.Add(sceneBuildIndex);
            loading = sceneBuildIndex;
            sceneLoaded?.Invoke(new Scene { buildIndex = sceneBuildIndex }, mode);
            loading = -1;
        }

        /// <summary>
        /// Unloads at once and returns nothing, where Unity returns an AsyncOperation and finishes
        /// over later frames; an index that is not loaded does nothing here.
        /// </summary>
        public static void UnloadSceneAsync(int sceneBuildIndex) {
            if (loaded.Remove(sceneBuildIndex)) {
                GameObject.live.RemoveAll(g => g.sceneIndex == sceneBuildIndex);
                sceneUnloaded?.Invoke(new Scene { buildIndex = sceneBuildIndex });
            }
        }

        internal static void Reset() {
            loaded.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            sceneCountInBuildSettings = 0;
        }
    }
}
