// Stand-in for the Unity engine: the UI components and events that src/ uses, as plain data.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public ColorBlock colors = new ColorBlock { normalColor = new Color(1, 1, 1, 1) };
    }

    public class InputField : Behaviour
    {
        public class SubmitEvent : UnityEvent<string> { }

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> oyentes = new List<UnityAction>();

        public void AddListener(UnityAction call) => oyentes.Add(call);

        /// <summary>
        /// Clears every listener. Unity's method removes only listeners added from script and keeps
        /// those set in the Inspector, which this stub cannot hold.
        /// </summary>
        public void RemoveAllListeners() => oyentes.Clear();

        public void Invoke()
        {
            foreach (UnityAction oyente in oyentes.ToArray())
            {
                oyente();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> oyentes = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => oyentes.Add(call);

        public void RemoveAllListeners() => oyentes.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> oyente in oyentes.ToArray())
            {
                oyente(arg0);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Main.cs names this namespace; no member of it is called.</summary>
    public static class SceneManager { }
}
