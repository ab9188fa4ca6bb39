// Plain stand-in for the Unity engine (the host, not rebuilt): only what the game's scripts, the
// example and the tests call. A host builds the objects a scene would hold and runs frames with
// PlayerLoop.Run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>Removes at once: a GameObject with its children, or one component.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component component && obj != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>A clone in the scene with the name, tag and active state; components are not copied.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.SetActive(source.activeSelf);
            clone.transform.SetParent(parent);
            return (T)(Object)clone;
        }

        /// <summary>The stand-in loads no scenes, so every object stays.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.destroyed;
            bool bIsNull = ReferenceEquals(b, null) || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object obj && this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                scene.Add(this);
            }
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Adds the component and calls its Awake.</summary>
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            transform.SetParent(null);
            foreach (var component in components)
            {
                component.destroyed = true;
            }
            destroyed = true;
            scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return gameObject.components.Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method, private ones too, once the delay in game time has passed.</summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add((this, methodName, PlayerLoop.FrameAfter(time)));
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((System.Collections.IEnumerator)Call(methodName));
        }

        /// <summary>Runs to the first yield now, then a step each frame until it ends or this is destroyed.</summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            PlayerLoop.Step(this, routine);
        }

        internal object Call(string methodName)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return null;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position { get; set; }

        /// <summary>The position from the parent's; the stand-in keeps no rotation or scale.</summary>
        public Vector3 localPosition
        {
            get { return parentTransform == null ? position : position - parentTransform.position; }
            set { position = parentTransform == null ? value : parentTransform.position + value; }
        }
        public Vector3 localEulerAngles { get; set; }

        /// <summary>The stand-in keeps no rotation matrix, so up is the world's up.</summary>
        public Vector3 up
        {
            get { return Vector3.up; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>Finds a child by name, or a path such as "a/b", inactive children too.</summary>
        public Transform Find(string path)
        {
            var found = this;
            foreach (var part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        /// <summary>Adds axis times angle to the Euler angles, each kept in 0..360.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            var angles = localEulerAngles + axis * angle;
            localEulerAngles = new Vector3(Repeat360(angles.x), Repeat360(angles.y), Repeat360(angles.z));
        }

        private static float Repeat360(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }
}
