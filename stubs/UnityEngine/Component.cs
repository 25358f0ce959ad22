// Stand-in for the Unity engine (UnityEngine), not the engine: components, transforms and coroutines.
// Messages reach a method of that name whatever its access; an exception in one is logged, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return GameObject.Tree(go).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public object SendMessage(string methodName, object value = null)
        {
            return go.SendMessage(methodName, value);
        }

        /// <summary>
        /// A Transform is removed here like any other component, whereas Unity refuses to destroy a
        /// Transform component and logs an error instead.
        /// </summary>
        internal override void Kill()
        {
            if (awoken && this is Behaviour && ((Behaviour)this).on && go.activeInHierarchy)
                Call("OnDisable");
            if (awoken)
                Call("OnDestroy");
            destroyed = true;
            go.components.Remove(this);
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (this is Behaviour && ((Behaviour)this).on && !destroyed)
                Call("OnEnable");
        }

        internal object Call(string methodName, object value = null)
        {
            var method = Method(GetType(), methodName, value);
            if (method == null)
                return null;
            try
            {
                var parameters = method.GetParameters();
                var type = parameters.Length == 1 ? parameters[0].ParameterType : null;
                if (type != null && value != null && !type.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return method.Invoke(this, type == null ? null : new[] { value });
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
                return null;
            }
        }

        static MethodInfo Method(Type type, string name, object value)
        {
            var key = type.FullName + "." + name + (value == null ? "" : ":" + value.GetType().Name);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var method in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var parameters = method.GetParameters();
                    if (method.Name != name || parameters.Length > 1)
                        continue;
                    if (parameters.Length == 1 && value != null && parameters[0].ParameterType.IsInstanceOfType(value))
                    {
                        found = method;
                        break;
                    }
                    found = found ?? method;
                }
            return methods[key] = found;
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (awoken && go.activeInHierarchy)
                    Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Coroutine.Start(this, (IEnumerator)Call(methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var coroutine in Coroutine.running)
                if (coroutine.owner == this && coroutine.name == methodName)
                    coroutine.done = true;
        }
    }

    /// <summary>
    /// Resumes after `yield return null` on the next frame and after WaitForSeconds in game time; stops
    /// with its object.
    /// </summary>
    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        IEnumerator routine;
        float resumeAt;
        int frame;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, name = name };
            running.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        void Step()
        {
            try
            {
                done = done || !routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
            }
            // Only WaitForSeconds delays the next step; any other yielded value, including the
            // Coroutine returned by a nested StartCoroutine, resumes on the next frame, whereas
            // Unity waits for a yielded Coroutine to finish.
            var wait = done ? null : routine.Current as WaitForSeconds;
            resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
            frame = Time.frameCount;
        }

        internal static void Run()
        {
            foreach (var coroutine in running.ToArray())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                    coroutine.done = true;
                else if (!coroutine.done && Time.frameCount > coroutine.frame && Time.time >= coroutine.resumeAt)
                    coroutine.Step();
            }
            running.RemoveAll(coroutine => coroutine.done);
        }
    }

    public sealed class Transform : Component
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// Setting it keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            // Only position and rotation are kept and localScale is left as it was, whereas Unity
            // also adjusts the local scale so that the world scale stays the same.
            set
            {
                var p = position;
                var r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform newParent)
        {
            (parentTransform == null ? roots : parentTransform.children).Remove(this);
            parentTransform = newParent;
            if (!go.destroyed)
                (newParent == null ? roots : newParent.children).Add(this);
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentTransform != null)
                point = parentTransform.InverseTransformPoint(point);
            var v = Quaternion.Inverse(localRotation) * (point - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
        }
    }
}
