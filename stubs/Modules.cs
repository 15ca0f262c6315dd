// Stand-in for the Unity engine's modules UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement and UnityEngine.EventSystems: plain values and lists, no drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        // Слушатели, чья цель есть в map, переходят на её копию.
        internal UnityEvent Remap(Dictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in listeners)
                copy.listeners.Add(call.Target != null && map.TryGetValue(call.Target, out object target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // Файлов сцен нет: загрузка очищает сцену в конце кадра, а наполняет её хост.
    public static class SceneManager
    {
        internal static int requested = -1;
        internal static int loaded;

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = loaded };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
