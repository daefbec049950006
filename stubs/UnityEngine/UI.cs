// Stand-in for the Unity engine's UI: the values a screen would show, drawn nowhere.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private RectTransform rect;
        public string text;

        public RectTransform rectTransform => rect ??= new RectTransform();
    }

    public class Image : Behaviour
    {
        public Color color;
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        private float current;
        private float max = 1f;
        public float minValue;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        /// <summary>
        /// Clamped to minValue..maxValue.
        /// </summary>
        public float value
        {
            get => current;
            set => current = Math.Min(Math.Max(value, minValue), max);
        }
    }
}
