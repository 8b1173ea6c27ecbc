// Stand-in for the engine's scene manager (UnityEngine.SceneManagement): a load asked for during a
// frame happens at its end (see Engine.Step); the host hands in the code that builds each scene.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> sceneBuilder;
        internal static int pending = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }
    }
}
