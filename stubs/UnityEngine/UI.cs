// Stand-in for Unity's UI and events (UnityEngine.UI: Graphic, Text, Image, Scrollbar, Slider,
// GraphicRaycaster; UnityEngine.Events: UnityEvent<T0>, UnityAction<T0>). Nothing is drawn: each keeps its
// value, and a Scrollbar or Slider fires the listeners that the scene wired when its value changes.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class GraphicRaycaster : Behaviour { }

    public class Scrollbar : Behaviour
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        public int numberOfSteps;
        float _value;

        /// <summary>Kept between 0 and 1, and on a step when there are more than one.</summary>
        public float value
        {
            get => _value;
            set
            {
                float v = Mathf.Clamp01(value);
                if (numberOfSteps > 1) v = (float)System.Math.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1;
        float _value;

        public float value
        {
            get => _value;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
