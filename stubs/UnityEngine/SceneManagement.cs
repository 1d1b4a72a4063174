// Stand-in for Unity's scene manager: a single load takes away every object not kept by
// DontDestroyOnLoad, then raises sceneLoaded, where the host makes that scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Host.Load(sceneName, mode); }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { Host.Unload(sceneName); return new AsyncOperation(); }
        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
        internal static void Loaded(string name, LoadSceneMode mode) { if (sceneLoaded != null) sceneLoaded(new Scene { name = name }, mode); }
    }
}

namespace UnityEngine
{
    public class AsyncOperation { }
}
