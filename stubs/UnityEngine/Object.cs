// Stand-in for the game engine: objects, components and their lifecycle, nothing drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type[] types;
        public RequireComponent(Type t) { types = new[] { t }; }
        public RequireComponent(Type t, Type u) { types = new[] { t, u }; }
    }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        internal bool destroyed;
        string _name;
        public string name
        {
            get => this is Component c && c.gameObject != null ? c.gameObject.name : _name;
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else _name = value; }
        }
        public HideFlags hideFlags { get; set; }

        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => _id;

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj != null) PlayerLoop.DestroyAt(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) => DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = (target as GameObject) ?? (target as Component)?.gameObject;
            // A child's root is kept here. Unity keeps only a root object (or a component's root
            // object); for a child it logs a warning and keeps nothing.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) go.DestroyGameObject();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var clone = Instantiate(original);
            var go = (clone as GameObject) ?? (clone as Component)?.gameObject;
            go?.transform.SetParent(parent, worldPositionStays);
            return clone;
        }
        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return go.Clone(null);
            // Returns the first component of that type on the copy. Unity returns the copy of this
            // very component, which differs when the object carries two of the type.
            if (original is Component c) return c.gameObject.Clone(null).GetComponent(c.GetType());
            // Any other object comes back as the same instance here, not a copy; Unity clones it,
            // so a material or scriptable object gets a new instance.
            return original;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            var all = GameObject.all.Where(g => g.activeInHierarchy);
            if (type == typeof(GameObject)) return all.ToArray();
            return all.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && c != null
                && (!(c is Behaviour b) || b.enabled)).ToArray();
        }
    }

    /// <summary>
    /// Only some of Unity's flags are named here. The composite values match Unity's, whose other
    /// members (HideInInspector, DontSaveInEditor, NotEditable, DontSaveInBuild,
    /// DontUnloadUnusedAsset) fill the remaining bits.
    /// </summary>
    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, blank;
        bool _active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            AddComponent(typeof(Transform));
            foreach (var t in components ?? Type.EmptyTypes) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            var before = activeInHierarchy;
            _active = value;
            if (before != activeInHierarchy) ActiveChanged(!before);
        }

        internal void ActiveChanged(bool nowActive)
        {
            foreach (var c in components.ToArray())
                if (c is Behaviour b) b.HierarchyActiveChanged(nowActive);
            foreach (var child in transform.children.ToArray())
                if (child.gameObject._active) child.gameObject.ActiveChanged(nowActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => AddComponent(type, null);

        /// <summary>Fill, if given, sets the new component's fields before it wakes, as a prefab's are set (see Resources).</summary>
        internal Component AddComponent(Type type, Action<Component> fill)
        {
            if (type == typeof(Transform) && components.Count > 0) return transform;
            if (type == typeof(RectTransform) && components.Count > 0 && !(transform is RectTransform))
            {
                var rt = new RectTransform { gameObject = this };
                rt.Replace(transform);
                components[0] = rt;
                return rt;
            }
            // As the engine does, the components that the type requires are added first.
            foreach (var required in type.GetCustomAttributes<RequireComponent>(true).SelectMany(r => r.types))
                if (GetComponent(required) == null) AddComponent(required);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            fill?.Invoke(c);
            if (c is Behaviour b && activeInHierarchy) b.HierarchyActiveChanged(true);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b) b.Dying();
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyGameObject()
        {
            if (destroyed) return;
            // As the engine does, an object's components are destroyed before its children: their OnDestroy still finds the
            // children.
            foreach (var c in components.Skip(1).Reverse().ToArray()) RemoveComponent(c);
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyGameObject();
            transform.SetParent(null);
            destroyed = true;
            transform.destroyed = true;
            all.Remove(this);
        }

        internal GameObject Clone(Transform parent)
        {
            var clones = new Dictionary<Object, Object>();
            var copy = Clone(parent, clones);
            // As the engine does, a field of a clone that pointed into the original's hierarchy points into the copy,
            // and so does an element of a list or array field, in a list or array of the copy's own, and a field of a
            // serializable struct or class serialized in place (a field's, a list's item), in a copy of its own.
            foreach (var c in clones.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.GetValue(c) is Object || !f.IsInitOnly) && Remapped(f.GetValue(c), clones) is object remapped) f.SetValue(c, remapped);
            if (parent == null && copy.activeInHierarchy)
                copy.ActiveChanged(true);
            return copy;
        }

        /// <summary>The value as the clone holds it, where it points into the original's hierarchy; else null.</summary>
        static object Remapped(object value, Dictionary<Object, Object> clones)
        {
            if (value is Object o)
                return !ReferenceEquals(o, null) && clones.TryGetValue(o, out var clone) ? clone : null;
            IList copied = null;
            if (value is IList list)
                for (var i = 0; i < list.Count; i++)
                    if (Remapped(list[i], clones) is object item)
                        (copied = copied ?? (list is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(list.GetType(), list)))[i] = item;
            if (value == null || copied != null || !Resources.Inline(value.GetType())) return copied;
            object own = null;
            foreach (var g in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((g.IsPublic || g.IsDefined(typeof(SerializeField))) && Remapped(g.GetValue(value), clones) is object item)
                    g.SetValue(own = own ?? MemberwiseCopy.Invoke(value, null), item);
            return own;
        }

        static readonly MethodInfo MemberwiseCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        GameObject Clone(Transform parent, Dictionary<Object, Object> clones)
        {
            // The copy keeps the original's name; Unity gives an instantiated object a (Clone)
            // suffix.
            var copy = new GameObject(name) { layer = layer, tag = tag, _active = _active, blank = blank };
            clones[this] = copy;
            copy.transform.SetParent(parent);
            var rt = transform as RectTransform;
            if (rt != null) copy.AddComponent<RectTransform>();
            copy.transform.CopyFrom(transform);
            clones[transform] = copy.transform;
            foreach (var c in components.Skip(1))
            {
                var cc = (Component)c.CloneComponent();
                cc.gameObject = copy;
                cc.destroyed = false;
                copy.components.Add(cc);
                clones[c] = cc;
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Clone(copy.transform, clones);
            return copy;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>On an object of a blank placeholder (Resources), a component that is asked for is there, blank, as the prefab would
        /// carry it, when its type names which component it is: a view (a component bound to a data context) that other
        /// components derive from, a base view, leaves which one it is to the prefab's content; a base behaviour (a layout
        /// group, a snap) works as itself.</summary>
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType)
            ?? (blank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !Based(type) ? AddComponent(type, c => Resources.FillBlank(c, 1)) : null);
        static readonly Dictionary<Type, bool> based = new Dictionary<Type, bool>();
        static bool Based(Type type)
        {
            lock (based)
                return based.TryGetValue(type, out var b) ? b : based[type] = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .Any(t => t.BaseType == type) && type.GetProperty("DataContext") != null;
        }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        /// <summary>On a blank object that holds none, the one GetComponent answers (the prefab's would be there).</summary>
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault()
            ?? (blank && (includeInactive || activeInHierarchy) ? (T)(object)GetComponent(typeof(T)) : default(T));
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);
        public void SendMessage(string methodName, object value)
        {
            // When no script has the method, nothing happens here; Unity's default options log an
            // error that the message has no receiver.
            foreach (var c in components.OfType<MonoBehaviour>().ToArray()) c.Message(methodName, value);
        }

        /// <summary>
        /// Only a whole name matches here; Unity also takes a path with slashes, such as a child's
        /// name under its parent's.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// With no active object carrying the tag this gives null; Unity throws for a tag not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }
    }


    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        /// <summary>
        /// Adds to the list without clearing it, unlike the GameObject overload and unlike Unity,
        /// whose list overloads replace the list's contents.
        /// </summary>
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => result.AddRange(gameObject.GetComponentsInChildren<T>(includeInactive));
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        internal virtual object CloneComponent() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started, enabledCalled;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) SetEnabledState(value);
            }
        }
        public bool isActiveAndEnabled => _enabled && gameObject != null && gameObject.activeInHierarchy && !destroyed;

        internal void HierarchyActiveChanged(bool active)
        {
            if (active && !awoken)
            {
                awoken = true;
                PlayerLoop.Add(this);
                Message("Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (_enabled && awoken) SetEnabledState(active);
            if (!active) (this as MonoBehaviour)?.StopAllCoroutines();
        }

        void SetEnabledState(bool on)
        {
            if (on == enabledCalled) return;
            enabledCalled = on;
            Message(on ? "OnEnable" : "OnDisable");
        }

        internal void Dying()
        {
            (this as MonoBehaviour)?.StopAllCoroutines();
            if (enabledCalled) SetEnabledState(false);
            if (awoken) Message("OnDestroy");
            PlayerLoop.Remove(this);
        }

        internal override object CloneComponent()
        {
            // A script's copy is a new instance (its own initial state) with its serialized fields copied, as the engine makes it.
            var b = this is MonoBehaviour ? CopySerializedFields() : (Behaviour)MemberwiseClone();
            b._enabled = _enabled;
            b.awoken = b.started = b.enabledCalled = false;
            return b;
        }

        Behaviour CopySerializedFields()
        {
            var copy = (Behaviour)Activator.CreateInstance(GetType(), true);
            // Each public or marked field's value is copied as a reference, so a list, array or
            // class field is shared with the original unless Clone copies it while remapping.
            // Unity gives the copy its own deserialized list or class. Unity also skips fields of
            // types it cannot serialize, leaving them at their initial values.
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    // An engine component's own references (a ScrollRect's content, ...) are serialized too.
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)
                        || t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(f.FieldType)))
                        f.SetValue(copy, f.GetValue(this));
            return copy;
        }

        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool Message(string method, object arg = null)
        {
            var m = Find(GetType(), method);
            if (m == null) return false;
            var ps = m.GetParameters();
            try
            {
                var result = m.Invoke(this, ps.Length == 0 ? null : new[] { arg });
                if (result is IEnumerator e && this is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            lock (Methods)
            {
                if (Methods.TryGetValue((type, name), out var m)) return m;
                for (var t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
                return Methods[(type, name)] = m;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();


        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.root == routine).ToArray()) c.Stop(); }
        internal void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) c.Stop(); }
    }
}
