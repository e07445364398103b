// Stand-in for the Unity engine's objects (not Unity itself): Object, GameObject, Component,
// Behaviour, MonoBehaviour and a rotation- and scale-free Transform, only the members the game
// calls. Destroy takes components and is carried out at the end of the frame, as Unity does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Component> destroyQueue = new List<Component>();

        public string name;

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                // A GameObject passed here throws an invalid cast, unlike Unity, which destroys
                // the whole object.
                destroyQueue.Add((Component)obj);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }

        public bool active { get; set; } = true;

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            // The local position is kept, unlike Unity, whose parent setter keeps the world
            // position.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return point - position;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }
}
