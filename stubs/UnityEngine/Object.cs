// Stand-in for the Unity engine (UnityEngine), not the engine: the object model the game's scripts run on.
// Objects, components and the messages Unity sends them (Awake, OnEnable, Start, OnDisable, OnDestroy), with
// no rendering and no physics. A destroyed object compares equal to null and converts to false.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool keep;

        public virtual string name { get; set; }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        /// <summary>
        /// Destruction happens at once, and OnDisable and OnDestroy run inside this call, whereas
        /// Unity delays the actual destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                obj.Kill();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Source(target).keep = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var objects = Transform.roots.ToArray().SelectMany(root => GameObject.Tree(root.gameObject));
            return type == typeof(GameObject) ? objects.ToArray<Object>()
                : objects.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray<Object>();
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object Instantiate(Object original)
        {
            var t = Source(original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        /// <summary>
        /// Copies the whole object with its children and each component's serialized fields; references
        /// to objects inside the copy point at the copy. Awake runs once every field is set.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject.Build(() =>
            {
                var copy = Copy(Source(original), map);
                copy.name += "(Clone)";
                copy.transform.localPosition = position;
                copy.transform.localRotation = rotation;
                foreach (var pair in map)
                {
                    var behaviour = pair.Key as Behaviour;
                    if (behaviour != null)
                        ((Behaviour)pair.Value).on = behaviour.on;
                    if (pair.Key is Transform || pair.Key is GameObject)
                        continue;
                    foreach (var field in SerializedFields(pair.Key.GetType()))
                    {
                        var value = field.GetValue(pair.Key);
                        Object mapped;
                        if (value is Object && map.TryGetValue((Object)value, out mapped))
                            value = mapped;
                        // Reference-type values such as arrays and lists end up shared between the
                        // original and the copy, whereas Unity's serialization gives the clone its
                        // own copies of them.
                        field.SetValue(pair.Value, value);
                    }
                }
            });
            return map[original];
        }

        static GameObject Source(Object original)
        {
            var component = original as Component;
            return component != null ? component.gameObject : (GameObject)original;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localScale = source.transform.localScale;
            foreach (var component in source.components.Skip(1))
                map[component] = go.AddComponent(component.GetType());
            foreach (var child in source.transform.children)
            {
                var copy = Copy(child.gameObject, map).transform;
                copy.Attach(go.transform);
                copy.localPosition = child.localPosition;
                copy.localRotation = child.localRotation;
            }
            return go;
        }

        /// <summary>
        /// The fields Unity would serialize: public or [SerializeField], in the type and its bases.
        /// </summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // A public field marked [System.NonSerialized] is still copied here, and so is a field
            // of a type Unity cannot serialize, such as a Dictionary; Unity skips both.
            for (var t = type; t.Namespace != "UnityEngine"; t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly)
                        yield return field;
        }
    }

    public sealed class GameObject : Object
    {
        internal static int building;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { go = this });
            Transform.roots.Add(transform);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (destroyed || active == value)
                return;
            active = value;
            if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
            {
                if (value)
                    Wake(this, true);
                else
                    Sleep(this);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.FirstOrDefault(c => c is T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            components.Add(component);
            if (building == 0 && activeInHierarchy)
                component.Wake();
            return component;
        }

        /// <summary>
        /// Compares the whole name only, whereas Unity's GameObject.Find treats a name that
        /// contains '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.name == name);
        }

        /// <summary>
        /// Calls the method on every component, with the value when it takes one; gives back what the last
        /// one returned.
        /// </summary>
        public object SendMessage(string methodName, object value = null)
        {
            // A missing method is silent here, whereas Unity by default logs an error when no
            // component receives the message; Unity's SendMessage also returns nothing.
            object result = null;
            foreach (var component in components.ToArray())
                result = component.Call(methodName, value) ?? result;
            return result;
        }

        internal override void Kill()
        {
            if (destroyed)
                return;
            if (activeInHierarchy)
                Sleep(this);
            End(this);
            transform.Attach(null);
        }

        static void End(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray())
                End(child.gameObject);
            foreach (var component in go.components.ToArray())
            {
                if (component.awoken)
                    component.Call("OnDestroy");
                component.destroyed = true;
            }
            go.destroyed = true;
        }

        /// <summary>
        /// Runs the builder with Awake held back, then wakes what it made, so fields are set before Awake.
        /// </summary>
        internal static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            if (building == 0)
                foreach (var root in Transform.roots.ToArray())
                    Wake(root.gameObject, false);
        }

        static void Wake(GameObject go, bool all)
        {
            foreach (var component in go.components.ToArray())
            {
                if (go.destroyed || !go.active)
                    return;
                if (all || !component.awoken)
                    component.Wake();
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    Wake(child.gameObject, all);
        }

        static void Sleep(GameObject go)
        {
            foreach (var component in go.components.ToArray())
                if (component.awoken && component is Behaviour && ((Behaviour)component).on)
                    component.Call("OnDisable");
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    Sleep(child.gameObject);
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            if (!go.active)
                yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var descendant in Tree(child.gameObject))
                    yield return descendant;
        }
    }
}
