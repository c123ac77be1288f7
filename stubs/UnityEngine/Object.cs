// A stand-in for the Unity engine: objects, components and scripts, with only the members that the
// game's scripts, the example and the tests call. It is not Unity and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>As in Unity, the object goes at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.MarkForDestroy(obj, Time.time + t);

        /// <summary>Puts a running copy of the original, a prefab or a scene object, into the scene.</summary>
        public static GameObject Instantiate(GameObject original) => original.Copy();

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        static bool Alive(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        /// <summary>A new object stands in the scene and its scripts run from the next frame.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(gameObject => gameObject.name == name);

        /// <summary>
        /// Calls the method of that name, private ones too, on every script of this object that has one
        /// taking the value given (or nothing). As in Unity, a message that nothing receives is an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            Type[] types = args.Select(arg => arg.GetType()).ToArray();
            bool received = false;
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.Methods, null, types, null);
                if (method == null) continue;
                received = true;
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.components.Clear();
            foreach (Component component in components)
            {
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.started = false;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }
    }
}
