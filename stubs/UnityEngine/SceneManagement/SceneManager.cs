// Stand-in for UnityEngine.SceneManagement: a load happens at the end of the frame and builds the
// scene the host registered under that name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestLoad(name, null); }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(name, op);
            return op;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene, buildIndex = Engine.ActiveSceneIndex }; }
    }
}
