// Stand-in for the Unity engine's object model: only the members that src/ and stubs/ call, doing
// plain work in one process. Not the engine.
using System.Collections.Generic;
using System.Linq;
using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Clones the original's GameObject with its components, their field values and its
        /// children, as a new live root object, and gives back the clone's counterpart of original.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Clone(map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour behaviour)
                {
                    Engine.Send(behaviour, "Awake");
                }
            }
            return map[original];
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(map).transform.parent = copy.transform;
            }
            return copy;
        }

        internal void Destroy()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Destroy();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's own component first, then its children's, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                found = found ?? child.GetComponentInChildren<T>();
            }
            return found;
        }

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
            return copy;
        }
    }

    /// <summary>
    /// The engine's messages (Awake, Start, Update, OnTriggerEnter, OnDrawGizmos) are found by name,
    /// private ones and those of base classes included; see Engine.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion rotation = Quaternion.Identity;
        Transform _parent;

        public Vector3 position { get; set; }

        /// <summary>
        /// A child leaves the scene's root list and is played through its parent; its position
        /// stays its own.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                Engine.scene.Remove(gameObject);
                if (_parent == null)
                {
                    Engine.scene.Add(gameObject);
                }
            }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            var moved = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(translation.x, translation.y, translation.z), rotation);
            position += new Vector3(moved.X, moved.Y, moved.Z);
        }

        /// <summary>
        /// Turns about the object's own axes by eulers degrees, z first, then x, then y.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            const float toRadians = (float)System.Math.PI / 180f;
            rotation *= Quaternion.CreateFromYawPitchRoll(eulers.y * toRadians, eulers.x * toRadians, eulers.z * toRadians);
        }
    }
}
