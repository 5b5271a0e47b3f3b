// Stand-in for UnityEngine.SceneManagement: scenes are built by the host's builders (Engine.Scene) at the frame's end.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }

        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
