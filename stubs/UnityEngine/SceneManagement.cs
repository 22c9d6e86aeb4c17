// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement). A load is applied at
// the end of the frame by the host (Host.cs), which then raises sceneLoaded so that the host's part
// builds the new scene.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("", -1);

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode) =>
            Host.pendingScene = new Scene(sceneName, System.Array.IndexOf(Host.BuildScenes, sceneName));

        /// <summary>The name comes from Host.BuildScenes.</summary>
        public static void LoadScene(int sceneBuildIndex) =>
            Host.pendingScene = new Scene(Host.BuildScenes[sceneBuildIndex], sceneBuildIndex);

        internal static void Loaded(Scene scene)
        {
            active = scene;
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
