// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be destroyed in this stub: any other object logs an error and
        /// stays, whereas Unity's Destroy also removes a single component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.dontDestroy = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Engine.Clone(source, position, rotation);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
        }

        // The array's element type is the type asked for, so `as AudioSource[]` works.
        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c)).ToArray();
            Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool dontDestroy;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                Engine.Activation(this, () => active = value);
            }
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Tree(this).Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Awake is never sent in this stub, while Unity calls Awake on the new component at once,
        /// before OnEnable. While a scene is loading, OnEnable waits until the load has finished.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Behaviour behaviour = component as Behaviour;
            if (!Engine.loading && behaviour != null && behaviour.isActiveAndEnabled)
            {
                behaviour.Activated(true);
            }
            return component;
        }

        // Calls the method on every MonoBehaviour of this object, whatever its access.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool IsDestroyed { get { return gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledSelf = true;
        internal bool started;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf != value)
                {
                    Engine.Activation(gameObject, () => enabledSelf = value);
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledSelf && gameObject.activeInHierarchy; } }

        internal virtual void Activated(bool on) { Engine.Call(this, on ? "OnEnable" : "OnDisable"); }

        internal virtual void EngineUpdate() { }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.After(this, methodName, time, () => Engine.Call(this, methodName));
        }

        public void CancelInvoke() { Engine.CancelInvoke(this); }

        /// <summary>
        /// The first step runs even on an inactive object, where Unity logs an error and starts
        /// nothing. The returned Coroutine is not tied to the routine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    // World positions are kept on each transform; they do not follow the parent.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition - position != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(worldPosition - position);
            }
        }

        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(Unscale(local.x, localScale.x), Unscale(local.y, localScale.y), Unscale(local.z, localScale.z));
        }

        static float Unscale(float value, float scale) { return scale == 0 ? value : value / scale; }
    }
}
