// Stand-in of Unity's engine: objects, components and transforms, with only the
// members that the game's scripts call. A destroyed object equals null, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj ? this == obj : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        // Destroying takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject copy = original.Copy(parent);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Activate();
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            transform.SetParent(parent);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Matches the whole name only. Unity's GameObject.Find also accepts a slash-separated
        /// hierarchy path, which this stub does not resolve.
        /// </summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(obj => obj.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.building && activeInHierarchy) Wake(component);
            return component;
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity, which calls OnDisable on enabled
        /// behaviours when their object leaves the active hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was) Activate();
        }

        // Awake the first time, OnEnable each time the object becomes active.
        internal void Activate()
        {
            if (Engine.building || !activeInHierarchy) return;
            foreach (Component component in components.ToList()) Wake(component);
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active) child.gameObject.Activate();
        }

        static void Wake(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Send("Awake");
                }
                if (behaviour.enabled) behaviour.Send("OnEnable");
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, parent) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Discard()
        {
            destroyed = true;
            components.ForEach(component => component.destroyed = true);
            transform.children.ForEach(child => child.gameObject.Discard());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
        public bool IsInvoking(string methodName) => Engine.invokes.Any(call => call.target == this && call.method == methodName);

        /// <summary>
        /// Writes to standard error, whereas Unity's print goes to its console log through
        /// Debug.Log.
        /// </summary>
        public static void print(object message) => System.Console.Error.WriteLine(message);

        internal void Send(string message) => Engine.Method(GetType(), message)?.Invoke(this, null);

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    // Positions add up along parents; parents' rotation and scale are not applied.
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent => parentTransform;

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
            parentTransform = newParent;
            (newParent == null ? Engine.roots : newParent.children).Add(this);
            position = worldPosition;
        }

        public Vector3 forward => rotation.forward;
        /// <summary>
        /// Unity rotates Vector3.right by the rotation. Here, right comes from the world up axis
        /// crossed with forward, so it always stays horizontal.
        /// </summary>
        public Vector3 right => Vector3.Cross(Vector3.up, forward).normalized;
        public Vector3 up => Vector3.Cross(forward, right);
        public void LookAt(Vector3 worldPosition) => rotation = new Quaternion(worldPosition - position);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}
