using UnityEngine;

public static class Tools
{
    /// <summary>
    /// Says which position coordinates of a rect are scaled to the screen.
    /// </summary>
    public struct BoolVector2
    {
        public bool x;
        public bool y;
    }

    /// <summary>
    /// The screen size the rects are authored for.
    /// </summary>
    static readonly Vector2 ReferenceScreen = new Vector2(960, 640);

    /// <summary>
    /// The size is always scaled to the screen; each position coordinate only when its flag is set.
    /// </summary>
    public static Rect ScaleRect(Rect rect, BoolVector2 scalePosition)
    {
        float scaleX = Screen.width / ReferenceScreen.x;
        float scaleY = Screen.height / ReferenceScreen.y;
        return new Rect(scalePosition.x ? rect.x * scaleX : rect.x, scalePosition.y ? rect.y * scaleY : rect.y,
            rect.width * scaleX, rect.height * scaleY);
    }

    public static Rect ScaleRect(Rect rect, bool scalePosition)
    {
        return ScaleRect(rect, new BoolVector2 { x = scalePosition, y = scalePosition });
    }

    public static Rect ScaledRect(float x, float y, float width, float height, bool scalePosition = false)
    {
        return ScaleRect(new Rect(x, y, width, height), scalePosition);
    }
}
