// Stand-in for the host's part that Unity plays (not Unity's API): a small player loop over the
// stand-in's objects. Each frame: Awake then Start for behaviours not yet started, Update, OnGUI
// with the frame's click, then the Destroy queue. Only active objects and enabled behaviours get
// messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Empties the scene and the engine's state, for a new scene.
        /// </summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            Object.destroyQueue.Clear();
            PlayerPrefs.values.Clear();
            GUI.drawn.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        /// <summary>
        /// Runs one frame of dt seconds, with an optional click at a screen point.
        /// </summary>
        public static void RunFrame(float dt, Vector2? click = null)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Enabled<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Send("Update");
            GUI.drawn.Clear();
            GUI.click = click;
            Send("OnGUI");
            foreach (GUITexture texture in Enabled<GUITexture>())
            {
                GUI.drawn.Add(("texture", texture.gameObject.name + " at " + texture.transform.localPosition + " scale " + texture.transform.localScale, new Rect()));
            }
            foreach (Component component in Object.destroyQueue)
            {
                component.gameObject.components.Remove(component);
            }
            Object.destroyQueue.Clear();
        }

        /// <summary>
        /// The enabled behaviours of type T on active objects.
        /// </summary>
        static List<T> Enabled<T>() where T : Behaviour
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).Where(b => b.enabled).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Enabled<MonoBehaviour>().Where(b => b.started))
            {
                Send(behaviour, message);
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(behaviour, null);
            }
        }
    }
}
