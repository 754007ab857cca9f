/*
 * Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: the object model.
 * Objects, game objects, components and transforms with the members the game's scripts call.
 * A destroyed object compares equal to null, as in Unity. Transforms carry position only down
 * the hierarchy: a child's position is its parent's plus its own local offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public override string ToString() => name;

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>Copies the whole object, as Unity does, and wakes the copy in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var root = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = GameObject.CopyOf(root, root.name + "(Clone)", map);
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            foreach (var component in map.Values)
                if (component is Component part && !(part is Transform))
                    GameObject.FixReferences(part, map);
            Engine.AddRoot(copy);
            Engine.Wake(copy);
            return (T)map[original];
        }

        /// <summary>Takes effect at the end of the frame, with the object's children.</summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).transform.Root().gameObject.kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;

        /// <summary>A new object in the scene, at the root.</summary>
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform();
            Attach(transform);
            if (!prefab)
                Engine.AddRoot(this);
        }

        internal bool live => !destroyed && !transform.Root().gameObject.prefab;

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            if (live)
                Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found && !component.destroyed)
                    return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in components)
                if (component is T one && !component.destroyed)
                    found.Add(one);
            return found.ToArray();
        }

        /// <summary>Finds a live object by name, children included; prefabs are not seen.</summary>
        public static GameObject Find(string name) => Engine.Live().Find(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Live().Find(o => o.tag == tag);

        internal static GameObject CopyOf(GameObject original, string name, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, true) { tag = original.tag };
            copy.prefab = false;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var component in original.components)
            {
                if (component is Transform)
                    continue;
                var part = (Component)component.Copy();
                part.awoken = part.started = false;
                copy.Attach(part);
                map[component] = part;
            }
            foreach (var child in original.transform.children)
            {
                var childCopy = CopyOf(child.gameObject, child.name, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        /// <summary>Points a copied component's references into the copy, as Unity does; each
        /// renderer gets its own material, and arrays are copied.</summary>
        internal static void FixReferences(Component part, Dictionary<Object, Object> map)
        {
            for (var type = part.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    field.SetValue(part, CopyValue(field.GetValue(part), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Material material)
                return new Material { color = material.color };
            if (value is Object o && map.TryGetValue(o, out var mapped))
                return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method of that name after the delay, in game time.</summary>
        public void Invoke(string methodName, float time) => Engine.Schedule(this, Engine.Call(this, methodName), time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, Engine.Call(this, methodName), time, repeatRate);

        /// <summary>Runs to the first yield now; after a WaitForSeconds it goes on when they have passed,
        /// otherwise on the next frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position; a root object joins the parent's tree.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value.children.Add(this);
                Engine.roots.Remove(gameObject);
                position = keep;
            }
        }

        public Transform FindChild(string name) => children.Find(child => child.name == name && !child.destroyed);

        internal Transform Root() => parentTransform == null ? this : parentTransform.Root();
    }

    public class RectTransform : Component
    {
        public Vector2 offsetMin;
    }
}
