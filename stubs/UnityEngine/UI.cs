// Stand-in for the Unity engine, not the engine: the UI, event-system and scene-management
// members that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Loading removes the active scene's objects (at the end of the frame when a script asks
    /// during one) and raises sceneLoaded, where the host creates the new scene's objects. A name
    /// gets the next build index the first time it is loaded.
    /// </summary>
    public static class SceneManager
    {
        static readonly List<string> names = new List<string>();
        static Scene active;
        static string pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(names[sceneBuildIndex]);

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.inFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            if (!names.Contains(pending))
                names.Add(pending);
            active = new Scene(pending, names.IndexOf(pending));
            pending = null;
            Engine.Clear();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
