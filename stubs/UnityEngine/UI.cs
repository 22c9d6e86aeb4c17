// Stand-in for the Unity engine's UI module (UnityEngine.UI): the members the game's scripts use.
using System;

namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        float fill = 1f;

        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public sealed class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public sealed class Button : Behaviour { }
}
