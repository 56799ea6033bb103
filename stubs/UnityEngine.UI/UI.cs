// Stand-in for UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.Events: the menu's buttons,
// toggles, sliders and texts, the pointer handlers, and the events the host wires them with.
// Nothing is drawn: a change of a visible Text is printed, the host presses and releases them.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) { listeners.Add(call); }

        public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call) { listeners.Add(call); }

        public void Invoke(T value) { foreach (Action<T> call in listeners.ToArray()) call(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData { }

    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public static class ExecuteEvents
    {
        /// <summary>Hands a pointer press or release to every handler on the object, as the event system does.</summary>
        public static void Pointer(GameObject target, bool down)
        {
            var data = new PointerEventData();
            foreach (IEventSystemHandler handler in target.GetComponents<IEventSystemHandler>())
            {
                if (down && handler is IPointerDownHandler d) d.OnPointerDown(data);
                if (!down && handler is IPointerUpHandler u) u.OnPointerUp(data);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }

    public class Toggle : Selectable
    {
        bool on;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public class ToggleEvent : UnityEvent<bool> { }

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        float current;

        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        public class SliderEvent : UnityEvent<float> { }

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    /// <summary>A UI text; at the end of a frame a changed text is printed while it is visible.</summary>
    public class Text : Graphic
    {
        string shown = "";

        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value ?? "";
                Engine.TextChanged(this, () => shown);
            }
        }
    }
}
