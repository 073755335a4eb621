// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes are build actions registered with StandIn.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(Engine.s_ActiveScene); }

        // takes effect at the end of the frame
        public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
    }
}
