// Stands in for the Unity engine's UI and scene manager.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build's scenes that the scripts load by name, at their build index.
        static readonly string[] names = { "start menu", "lvls", "lvl 01", "win" };

        public static void LoadScene(string sceneName) => LoadScene(System.Array.IndexOf(names, sceneName));

        public static void LoadScene(int sceneBuildIndex) => Host.load = sceneBuildIndex;
    }
}
