// Stand-ins for Unity's scene loading, and two namespaces that the scripts import unused.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string[] buildOrder = { "MainMenu", "LevelSelection", "GamePlay" };
        // The open scene, and the one built at the frame's end.
        public static string active, loading;

        public static void LoadScene(string sceneName) => loading = sceneName;

        public static void LoadScene(int sceneBuildIndex) => loading = buildOrder[sceneBuildIndex];

        public static (string name, int buildIndex) GetActiveScene() => (active, System.Array.IndexOf(buildOrder, active));
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.Networking
{
}
