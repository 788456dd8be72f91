// Stand-in for the Unity engine's objects (Object, GameObject, Component, Transform, MonoBehaviour,
// RequireComponent, MissingReferenceException): only the members that src/ and the host call.
// Messages are sent by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

// Object keeps reference Equals: only == and != see an object that has left as null.
#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// As in Unity, an object that has left the scene, or a component of one, equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(Gone(a) ? null : a, Gone(b) ? null : b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        private static bool Gone(Object obj)
        {
            GameObject gameObject = obj as GameObject ?? (obj as Component)?.gameObject;
            return obj is null || (!(gameObject is null) && gameObject.left);
        }

        /// <summary>
        /// Marks a game object destroyed; it leaves at the end of the frame, when OnDestroy runs.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }

        /// <summary>
        /// Copies a game object, its tag and its components, to a new object at position.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    copy.Attach((Component)component.MemberwiseClone());
                }
            }
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool left;

        /// <summary>
        /// A new object joins the loaded scene at once; its scripts wake in the next frame.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponentAttribute required in typeof(T).GetCustomAttributes(typeof(RequireComponentAttribute), true))
            {
                if (GetComponent(required.type) == null)
                {
                    Attach((Component)Activator.CreateInstance(required.type));
                }
            }
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        private Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.Find(o => !o.destroyed && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Vector3 place;

        /// <summary>
        /// Reading it once the object has left throws, as in Unity.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (this == null)
                {
                    throw new MissingReferenceException("The Transform of " + gameObject.name + " has been destroyed but is still read");
                }
                return place;
            }
            set { place = value; }
        }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Translate(new Vector3(x, y, z), relativeTo);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;

        /// <summary>
        /// Runs the routine to its first yield now; Engine resumes it when its wait has run out.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponentAttribute : Attribute
    {
        internal readonly Type type;

        public RequireComponentAttribute(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }
}
