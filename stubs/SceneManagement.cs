// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes by name in build order,
// each built by a delegate that the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int active = -1;

        // The host registers the scenes in build order.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static Scene GetActiveScene() => new Scene { name = active < 0 ? "" : scenes[active].name, buildIndex = active };

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        // The old scene's objects are destroyed, then the new scene's builder makes its own.
        public static void LoadScene(int sceneBuildIndex)
        {
            Action build = scenes[sceneBuildIndex].build;
            foreach (GameObject g in Engine.objects.Where(g => g.inScene).ToList()) Engine.Kill(g);
            active = sceneBuildIndex;
            build();
        }

        internal static void Reset()
        {
            scenes.Clear();
            active = -1;
        }
    }
}
