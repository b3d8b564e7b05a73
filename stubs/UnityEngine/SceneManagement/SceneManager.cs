// Stand-in for Unity's SceneManager and Scene. Scenes are not files here: the host registers a builder
// for each scene (by build index and name), and LoadScene runs it at the end of the frame, after the
// objects not kept by DontDestroyOnLoad are destroyed, then raises sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<Scene, Action>> builders = new List<KeyValuePair<Scene, Action>>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static Scene? pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Registers what builds a scene's objects (the stand-in host's part, in place of a scene file).</summary>
        public static void Register(int buildIndex, string name, Action build)
        {
            builders.RemoveAll(b => b.Key.buildIndex == buildIndex);
            builders.Add(new KeyValuePair<Scene, Action>(new Scene { name = name, buildIndex = buildIndex }, build));
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Queue(builders.FirstOrDefault(b => b.Key.buildIndex == sceneBuildIndex).Value != null
                ? builders.First(b => b.Key.buildIndex == sceneBuildIndex).Key : (Scene?)null, sceneBuildIndex.ToString());
        }

        public static void LoadScene(string sceneName)
        {
            Queue(builders.FirstOrDefault(b => b.Key.name == sceneName).Value != null
                ? builders.First(b => b.Key.name == sceneName).Key : (Scene?)null, sceneName);
        }

        static void Queue(Scene? scene, string asked)
        {
            if (scene == null)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pending = scene;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Scene scene = pending.Value;
            pending = null;
            foreach (GameObject go in Engine.AllObjects().Where(o => o.transform.parent == null && !o.keepOnLoad))
            {
                Engine.DestroyNow(go);
            }
            active = scene;
            builders.First(b => b.Key.buildIndex == scene.buildIndex).Value();
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }
}
