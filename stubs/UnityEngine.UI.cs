// Stand-in for Unity's engine (namespace UnityEngine.UI), written from what this project's scripts call.
// Not Unity's code: the widgets hold their values; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        /// <summary>
        /// Not held to minValue..maxValue, unlike Unity's Slider.
        /// </summary>
        public float value;
    }

    public class Image : MonoBehaviour
    {
        public bool enabled = true;
        public Sprite overrideSprite;
        public float alpha = 1f; // where the cross-fades have got to
        private float target = 1f, speed;

        // Fades alpha to the given one over duration seconds
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            target = alpha;
            if (duration <= 0f) this.alpha = alpha;
            else speed = Math.Abs(alpha - this.alpha) / duration;
        }

        private void Update()
        {
            float step = speed * Time.deltaTime;
            alpha = alpha < target ? Math.Min(alpha + step, target) : Math.Max(alpha - step, target);
        }
    }
}
