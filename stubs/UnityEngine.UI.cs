// Stand-in for Unity's UI (UnityEngine.UI): the widgets keep the state that the scripts set and
// the host shows; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    /// <summary>The value stays within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float current, min, max = 1;

        public float minValue { get => min; set { min = value; current = Math.Clamp(current, min, Math.Max(min, max)); } }
        public float maxValue { get => max; set { max = value; current = Math.Clamp(current, Math.Min(min, max), max); } }
        public float value { get => current; set => current = Math.Clamp(value, min, Math.Max(min, max)); }
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;
        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}
