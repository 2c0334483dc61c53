// Stand-in for the Unity engine, not the engine itself: the scene's objects, their components and
// transforms, with just the members the game's scripts call. Player.cs plays their frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Takes a GameObject and its children out of the scene; they get no further messages.
        /// Destroying it again does nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null || gameObject.destroyed) return;
            gameObject.destroyed = true;
            GameObject.scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray()) Destroy(child.gameObject);
            gameObject.transform.parent = null;
        }

        /// <summary>
        /// Copies a GameObject with its children and components into the scene.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            return Copy(source, source.name + "(Clone)");
        }

        static GameObject Copy(GameObject source, string name)
        {
            GameObject copy = new GameObject(name);
            copy.active = source.active;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component clone = (Component)component.MemberwiseClone();
                MonoBehaviour behaviour = clone as MonoBehaviour;
                if (behaviour != null) behaviour.awake = behaviour.started = false;
                copy.Add(clone);
            }
            Transform from = source.transform, to = copy.transform;
            to.position = from.position;
            to.localScale = from.localScale;
            to.eulerAngles = from.eulerAngles;
            to.localEulerAngles = from.localEulerAngles;
            foreach (Transform child in from.children) Copy(child.gameObject, child.gameObject.name).transform.parent = to;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A disabled behaviour gets no Start, Update or OnGUI.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// An inactive object and its children get no messages.
        /// </summary>
        public bool active = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        /// <summary>
        /// Adds the engine type of that name, such as "AudioSource".
        /// </summary>
        public Component AddComponent(string className)
        {
            return Add((Component)Activator.CreateInstance(Type.GetType("UnityEngine." + className, true)));
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T) return (T)component;
            }
            return null;
        }

        internal bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
    }

    /// <summary>
    /// Values read back as they were set; there is no hierarchy math.
    /// </summary>
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Vector3 localEulerAngles;

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        /// <summary>
        /// A direct child of that name, or null.
        /// </summary>
        public Transform Find(string name)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name) return child;
            }
            return null;
        }
    }
}
