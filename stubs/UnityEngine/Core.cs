// Stand-in for the Unity engine (UnityEngine): objects, components and scripts, with the lifecycle
// the game's scripts rely on. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            // A Transform is queued like any other component, and DestroyPhase then removes it;
            // Unity refuses to destroy a Transform and logs an error instead.
            if (obj) Host.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>Clones a GameObject with its children and its components' field values.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Any original that is not a GameObject, a component included, throws here; Unity
            // clones a component's whole GameObject and returns the matching component of the
            // copy.
            if (!(original is GameObject source)) throw new ArgumentException("The Object you want to instantiate is null.");
            var copy = Host.Clone(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.WakeTree(copy);
            return copy as T;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        internal Object CopyFields()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;
        string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws for a tag that is not defined in the
        /// project.
        /// </summary>
        public string tag { get => tagName; set => tagName = value; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (activeInHierarchy != before) Host.ActiveChanged(this, !before);
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        /// <summary>Adds the components that [RequireComponent] asks for first; Awake and OnEnable
        /// run at once on an active object.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.type) == null) AddComponent(need.type);
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            components.Add(component);
            if (activeInHierarchy) Host.Wake(component);
            return component;
        }

        /// <summary>Calls the method, public or private, on every script of this object.</summary>
        public void SendMessage(string methodName) => Host.Send(this, methodName);

        /// <summary>Active objects only; null on a miss.</summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// A tag that no object carries gives an empty array here; Unity throws when the tag is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
    }

    public class Behaviour : Component
    {
        internal bool awake;
        bool isEnabled = true;

        /// <summary>OnEnable and OnDisable run when this changes on an active object.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awake && go.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);

        /// <summary>A method that is not a coroutine is not run.</summary>
        public Coroutine StartCoroutine(string methodName) =>
            Host.StartRoutine(this, Host.Call(this, methodName, run: false) as IEnumerator, methodName);

        /// <summary>Stops every coroutine this script started under that name.</summary>
        public void StopCoroutine(string methodName) => Host.StopRoutines(r => r.owner == this && r.name == methodName);

        /// <summary>Only the very IEnumerator that was started; a new one matches nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => Host.StopRoutines(r => r.owner == this && r.body == routine);

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation(this, methodName, Host.now + time));

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Setting it keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position, worldScale = lossyScale;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
                localScl = value == null ? worldScale : Divide(worldScale, value.lossyScale);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            var inParent = localPos + localRot * Vector3.Scale(localScl, point);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            var inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRot) * (inParent - localPos), localScl);
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform = value;
            value.children.Add(this);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
