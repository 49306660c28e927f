// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): scenes are builders that the
// host registers by build index and name; loading one destroys the current scene's objects (all
// but DontDestroyOnLoad) and runs its builder, then wakes the new objects as Unity does after a load.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int index) => buildIndex = index;
        public int buildIndex { get; }
        public string name => SceneManager.NameOf(buildIndex);
        public bool IsValid() => buildIndex >= 0;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int activeIndex = -1;
        internal static bool building;
        static AsyncOperation pending;

        /// <summary>Stand-in only: the host registers what each scene holds.</summary>
        public static void RegisterScene(int buildIndex, string name, Action builder) => scenes[buildIndex] = (name, builder);

        internal static string NameOf(int index) => scenes.TryGetValue(index, out var s) ? s.name : "";
        internal static void Reset() { activeIndex = -1; pending = null; building = false; }
        public static int sceneCountInBuildSettings => scenes.Count;
        public static Scene GetActiveScene() => new Scene(activeIndex);

        static int IndexOf(string name) =>
            scenes.Where(s => s.Value.name == name).Select(s => s.Key).DefaultIfEmpty(-1).First();

        // A plain load happens at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) { if (LoadSceneAsync(sceneBuildIndex) is AsyncOperation op) op.progress = 0.9f; }
        public static void LoadScene(string sceneName) => LoadScene(IndexOf(sceneName));

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!scenes.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError($"Scene {sceneBuildIndex} couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            pending = new AsyncOperation(sceneBuildIndex);
            return pending;
        }

        /// <summary>Advances a pending load; run at the start of each frame.</summary>
        internal static void ProcessPending()
        {
            var op = pending;
            if (op == null) return;
            bool ready = op.progress >= 0.9f;
            op.progress = Math.Min(0.9f, op.progress + 0.3f);
            if (!ready || !op.allowSceneActivation) return;
            pending = null;
            Load(op.sceneIndex);
            op.progress = 1f;
            op.isDone = true;
        }

        static void Load(int index)
        {
            Lifecycle.DestroyAll();
            activeIndex = index;
            building = true;
            Lifecycle.suspended++;
            try { scenes[index].build(); }
            finally { Lifecycle.suspended--; building = false; }
            foreach (var go in GameObject.all.ToArray())
                if (!go.destroyed && go.sceneIndex == index && go.transform.parent == null) Lifecycle.ActivateTree(go);
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly int sceneIndex;
        internal AsyncOperation(int sceneIndex) => this.sceneIndex = sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}
