// Stand-in for Unity's SceneManager and Resources: the host registers the build's scenes (built in code)
// and the assets that the game loads by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Scene active;
        static int pending = -1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Host side: adds the next scene of the build; its index is the registration order.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static Scene GetActiveScene() { return active; }

        /// <summary>Loads at the end of the current frame, as Unity does.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded");
                return;
            }
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.Key == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            LoadScene(index);
        }

        /// <summary>Host side: loads a scene at once (the first scene at start).</summary>
        public static void LoadNow(int index)
        {
            pending = -1;
            Engine.DestroySceneRoots();
            active = new Scene { name = scenes[index].Key };
            using (Engine.Building())
            {
                scenes[index].Value();
            }
            foreach (Action<Scene, LoadSceneMode> handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
            {
                try
                {
                    handler(active, LoadSceneMode.Single);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " (sceneLoaded)");
                }
            }
        }

        internal static void LoadPending()
        {
            if (pending >= 0)
            {
                LoadNow(pending);
            }
        }
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host side: makes an asset loadable by name.</summary>
        public static void Register(string name, Object asset) { assets[name] = asset; }

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
