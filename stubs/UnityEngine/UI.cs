// Stand-in for Unity's UI: Text, Image and Slider hold their values; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        float sliderValue;

        public float value
        {
            get { return sliderValue; }
            set { sliderValue = Math.Clamp(value, 0f, 1f); }
        }
    }
}
