/*
 * Wraps GUI.Button so that each pressed button also plays buttonClick at this object's position.
 * The static methods reach the clip through Instance, which only Awake sets.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    public AudioClip buttonClick;

    void Awake()
    {
        Instance = this;
    }

    public static bool ButtonSound(Rect rect, string text)
    {
        return PlayWhenPressed(GUI.Button(rect, text));
    }

    public static bool ButtonSound(Rect rect, string text, GUIStyle style)
    {
        return PlayWhenPressed(GUI.Button(rect, text, style));
    }

    public static bool ButtonSound(Rect rect, Texture2D image)
    {
        return PlayWhenPressed(GUI.Button(rect, image));
    }

    static bool PlayWhenPressed(bool pressed)
    {
        if (pressed)
        {
            // Reached only for a pressed button, so Instance must already be set by then.
            AudioSource.PlayClipAtPoint(Instance.buttonClick, Instance.transform.position);
        }
        return pressed;
    }
}
