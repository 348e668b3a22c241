// Stand-in for the engine's scene loading: the stand-in player loads the scene at the end of the
// frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Array.IndexOf(Player.Scenes, sceneName);
            if (index < 0)
            {
                Player.Print("no scene " + sceneName + " in the build list");
                return;
            }
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Player.pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Player.scene, name = Player.Scenes[Player.scene] };
        }
    }
}
