// Stand-in for the engine's scene management (UnityEngine.SceneManagement) and its UnityAction delegates.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string m_Name;
        internal Scene(string name) { m_Name = name; }
        public string name { get { return m_Name ?? ""; } }
    }

    /// <summary>
    /// LoadScene takes effect at the next frame: the root objects not kept by DontDestroyOnLoad are
    /// destroyed, the active scene gets the name, and sceneLoaded is raised (where the host builds the
    /// scene's objects). Scenes are not files here.
    /// </summary>
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.PendingScene = sceneName;
            Engine.PendingMode = mode;
        }
        public static Scene GetActiveScene() { return new Scene(Engine.SceneName); }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            if (sceneLoaded != null) sceneLoaded(scene, mode);
        }
    }
}
