// Stand-in for the Unity engine's UI and events: Text, Slider, Button, Image and Dropdown hold their state; UnityEvent calls its listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToList()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) { foreach (var call in calls.ToList()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        float min, max = 1, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        /// <summary>
        /// Setting value only clamps it and raises no event, unlike Unity's Slider, which calls its
        /// onValueChanged listeners.
        /// </summary>
        public float value { get => current; set => current = Math.Clamp(value, min, max); }
    }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData { public string text; }

        int current;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public int value
        {
            get => current;
            set
            {
                int index = Math.Max(0, Math.Min(value, options.Count - 1));
                if (index == current) return;
                current = index;
                onValueChanged.Invoke(index);
            }
        }
        public void ClearOptions() { options.Clear(); current = 0; }
        public void AddOptions(List<string> names) => options.AddRange(names.Select(n => new OptionData { text = n }));
    }
}
