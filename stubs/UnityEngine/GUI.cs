// Stand-in for the Unity engine's immediate-mode GUI (not Unity itself): nothing is rendered. A
// button is true when the frame's click falls in its rect, and that click is then used up; each
// button and label drawn this frame is kept in drawn, which is the screen the host prints.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static Vector2? click;

        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string kind, string text, Rect rect)>();

        public static GUISkin skin = new GUISkin();
        public static Color backgroundColor = Color.white;

        public static bool Button(Rect position, string text)
        {
            drawn.Add(("button", text, position));
            if (click.HasValue && position.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
        }

        public static bool Button(Rect position, Texture2D image)
        {
            return Button(position, image != null ? image.name : "");
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add(("label", text, position));
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            alignment = other.alignment;
            normal.textColor = other.normal.textColor;
            active.textColor = other.active.textColor;
        }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle button = new GUIStyle();
    }

    /// <summary>
    /// Drawn, while enabled on an active object, at its transform's position and scale.
    /// </summary>
    public class GUITexture : Behaviour
    {
    }

    public class Texture2D : Object
    {
    }

    public class Font : Object
    {
    }

    public enum TextAnchor
    {
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerCenter,
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }
}
