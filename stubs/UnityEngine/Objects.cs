// A plain stand-in for the Unity engine: objects, components and scripts of the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The object leaves the scene at the end of the frame in which t seconds have passed.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            obj.destroyAt = Math.Min(obj.destroyAt, Engine.time + t);
        }

        // Copies the original's whole object into the scene and gives back the copy of what was passed.
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            // The copy keeps the source's name, where Unity's copy gets "(Clone)" added.
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                Component part = (Component)c.MemberwiseClone();
                part.gameObject = copy;
                if (part is MonoBehaviour script)
                {
                    script.started = false;
                }
                copy.components.Add(part);
            }
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal float destroyAt = float.PositiveInfinity;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public bool CompareTag(string tag) => this.tag == tag;

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A field here, so position.x can be set in place; Unity's is a property returning a copy.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Always the world's right here; Unity's turns with the object's rotation.
        /// </summary>
        public Vector3 right => Vector3.right;
    }
}
