// Stand-in for the Unity engine's objects: GameObject, its components and the transform tree.
// Only what the game's scripts call, plus what the host program needs to play the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        // Nothing is ever saved to a scene here, so the flags change nothing.
        public HideFlags hideFlags { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = a is null || a.destroyed, b_null = b is null || b.destroyed;
            return a_null || b_null ? a_null == b_null : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object obj) { return obj != null; }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and passing a component fails this cast. Unity
            // instead clones the component's whole GameObject and returns the copied component.
            return Engine.Instantiate((GameObject)original, position, rotation);
        }

        /// <summary>
        /// Passing a component fails this cast here, whereas Unity's Destroy also accepts a
        /// component and removes just that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }

        /// <summary>
        /// Only a GameObject is accepted here, while Unity also takes a component and keeps its
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Active())
                foreach (Component c in go.components)
                    if (c is T found) return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();

        // A UI object is made, as in Unity, with typeof(RectTransform) among the types.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.game_object = this;
            components.Add(c);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        // Calls the method of that name on every component that has it, as the host does for
        // buttons and physics events. A text value is converted to the parameter's type.
        public void SendMessage(string method_name, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Engine.Call(c, method_name, value);
            if (!received) Console.WriteLine("SendMessage " + method_name + " has no receiver on " + name);
        }

        /// <summary>
        /// This matches the name only. Unity also accepts a path with slashes, which matches no
        /// name in this stub.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Active())
                if (go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // In this stub a tag that no object carries gives an empty array, unlike Unity, which
            // throws for a tag that is not defined in the project.
            return Engine.Active().FindAll(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject game_object;
        internal bool awoken, started;

        public GameObject gameObject { get { return game_object; } }
        public Transform transform { get { return game_object.transform; } }
        public string tag { get { return game_object.tag; } set { game_object.tag = value; } }

        public T GetComponent<T>() { return game_object.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // Itself first, then its children, depth first.
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            // Children are searched whether they are active or not, while Unity's parameterless
            // GetComponentInChildren skips inactive objects.
            foreach (Transform child in transform.children)
                if (found == null) found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Console.WriteLine(message); }
    }

    // Positions and rotations are in world space. Moving or turning a transform carries its children
    // along.
    public class Transform : Component
    {
        Vector3 world_position;
        Quaternion world_rotation = Quaternion.identity;
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation
        {
            get { return world_rotation; }
            set
            {
                Quaternion turn = value * Quaternion.Inverse(world_rotation);
                world_rotation = value;
                foreach (Transform child in children)
                {
                    child.position = world_position + turn * (child.position - world_position);
                    child.rotation = turn * child.rotation;
                }
            }
        }

        public Vector3 position
        {
            get { return world_position; }
            set
            {
                Vector3 moved = value - world_position;
                world_position = value;
                foreach (Transform child in children) child.position = child.position + moved;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform parent
        {
            get { return parent_transform; }
            set
            {
                if (parent_transform != null) parent_transform.children.Remove(this);
                parent_transform = value;
                if (value != null) value.children.Add(this);
            }
        }

        // About the local axes.
        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class RectTransform : Transform { }

    public class Collider : Component { }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menu_name) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
