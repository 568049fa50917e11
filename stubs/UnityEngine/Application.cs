// Stand-in for the game engine: Application, Debug, PlayerPrefs, Resources, scenes, Screen and Input on a console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { English, Japanese, Unknown }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Application
    {
        static string Folder(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "PlayerData", name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string persistentDataPath => Folder("Persistent");
        public static string temporaryCachePath => Folder("Cache");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static bool isPlaying => true;
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static string bundleIdentifier => "Belsavio";
        public static SystemLanguage systemLanguage => SystemLanguage.Japanese;
        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;


        public static void Quit() => PlayerLoop.Quit();
        public static void CancelQuit() => PlayerLoop.QuitRequested = false;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
        public static void Assert(bool condition) { if (!condition) Console.Error.WriteLine("Assertion failed"); }
    }

    /// <summary>Values kept between runs in a file under the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                    {
                        var kv = line.Split('\t');
                        _values[Decode(kv[0])] = Decode(kv[1]);
                    }
                return _values;
            }
        }

        static string Encode(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        static string Decode(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static string Get(string key, char type) => Values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(kv => Encode(kv.Key) + "\t" + Encode(kv.Value)));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) => Set(key, "i" + value);
        public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s" + value);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;
        public TextAsset(byte[] bytes) { _bytes = bytes; }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        public byte[] bytes => _bytes;
        public string text => Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Loads the files shipped beside the program under Resources/: text as TextAsset, images, sounds and prefabs as blank placeholders.
    /// Art and sound that are not shipped load blank too; a missing data file stays missing.</summary>
    public static class Resources
    {
        static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();
        // The names of the shipped files and folders: a miss of one of them answers nothing, as the engine does, so the
        // program's providers ask their next path (the plain path after the language's); art shipped nowhere loads blank.
        static readonly HashSet<string> Shipped = new HashSet<string>(!Directory.Exists(Root) ? new string[0]
            : Directory.GetFileSystemEntries(Root, "*", SearchOption.AllDirectories).Select(Path.GetFileNameWithoutExtension));

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            var name = Path.GetFileName(path);
            var asset = !Directory.Exists(dir) ? null : Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"))
                .Select(f => FromFile(f, type)).FirstOrDefault(a => a != null);
            return asset ?? (typeof(Component).IsAssignableFrom(type) ? Placeholder(type, name) : Shipped.Contains(name) ? null : Blank(type, name));
        }

        /// <summary>Art or sound that is not shipped: a blank sprite, texture, audio clip, font, material or prefab (an inactive
        /// blank object, whose components that code asks for are there, blank: the animator of a character's art) named after
        /// its file; else null.</summary>
        static Object Blank(Type type, string name)
        {
            var blank = type == typeof(Sprite) ? Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero)
                : type == typeof(GameObject) ? Inactive(new GameObject(name, typeof(RectTransform)) { blank = true })
                : typeof(Texture).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D(2, 2)
                : type == typeof(AudioClip) ? new AudioClip() : type == typeof(Font) ? new Font()
                : type == typeof(Material) ? new Material() : (Object)null;
            if (blank != null) blank.name = name;
            return blank;
        }

        static GameObject Inactive(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>A prefab that is not shipped: the requested component on an inactive GameObject, its serialized
        /// GameObject and component fields holding blank children named after the fields (of the type its code casts a field
        /// to) and its art fields blank art, its lists and arrays of them or of art a blank item for each constant index its
        /// code reads (at least one; other lists and arrays empty), its strings empty (as the engine serializes an unset string).
        /// Its objects carry a RectTransform, as those of the UI prefabs do; an engine component's own references
        /// (a ScrollRect's content and viewport, ...) are blank children too, its material blank art, and a component that code asks of one of
        /// its objects with GetComponent is there, blank (GameObject.GetComponent).</summary>
        static Component Placeholder(Type type, string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.AddComponent<RectTransform>();
            var component = go.AddComponent(type);
            FillBlank(component, 3);
            return component;
        }

        internal static Component FillBlank(Component component, int depth)
        {
            // A component's object is blank: what else code asks of it with GetComponent is there (GameObject.GetComponent),
            // as on the object of a GameObject field (BlankChild).
            component.gameObject.blank = true;
            for (var t = component.GetType(); depth >= 0 && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    var ft = f.FieldType;
                    // An array of objects or art that its code sizes (new Sprite[3]) holds blank items in its empty places.
                    if (f.GetValue(component) is Array sized && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                        for (var i = 0; i < sized.Length; i++)
                            if (sized.GetValue(i) == null) sized.SetValue(BlankChild(ft.GetElementType(), f.Name, component, depth) ?? Blank(ft.GetElementType(), f.Name), i);
                    if (Inline(ft))
                    {
                        f.SetValue(component, InPlace(ft, f.GetValue(component), f.Name, component, depth));
                        continue;
                    }
                    if (f.GetValue(component) != null) continue;
                    if (ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        // A list or array of objects or art, or of serializable structs or classes (each serialized in
                        // place), holds a blank item for each constant index its code reads.
                        var type = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                        var items = new List<object>();
                        for (var n = IndexedCount(component.GetType(), f); items.Count < n;)
                            if ((Inline(type) ? InPlace(type, null, f.Name, component, depth) : BlankChild(type, f.Name, component, depth) ?? Blank(type, f.Name)) is object item) items.Add(item);
                            else break;
                        var list = ft.IsArray ? Array.CreateInstance(type, items.Count) : (System.Collections.IList)Activator.CreateInstance(ft);
                        for (var i = 0; i < items.Count; i++)
                            if (ft.IsArray) list[i] = items[i];
                            else list.Add(items[i]);
                        f.SetValue(component, list);
                    }
                    else if ((BlankChild(CastType(component.GetType(), f), f.Name, component, depth) ?? Blank(ft, f.Name)) is Object blank) f.SetValue(component, blank);
                    else if (ft == typeof(string)) f.SetValue(component, "");
                }
            // A UI component that the component's own code asks of itself among its children (a button's label) is there, blank, on a child.
            for (var t = component.GetType(); depth >= 0 && t != typeof(Component); t = t.BaseType)
                foreach (var asked in CodeReads(t).children)
                    if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(asked) && !component.GetComponentsInChildren<Component>(true).Any(asked.IsInstanceOfType))
                        BlankChild(asked, asked.Name, component, depth);
            // An engine component's own references are blank objects, and its material (a renderer's, a graphic's) blank art.
            if (component.GetType().Assembly == typeof(Component).Assembly && !(component is Transform))
                foreach (var p in component.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    if (p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && p.GetValue(component) == null
                        && (BlankChild(p.PropertyType, p.Name, component, depth) ?? (p.PropertyType == typeof(Material) ? Blank(p.PropertyType, p.Name) : null)) is Object blank)
                        p.SetValue(component, blank);
            return component;
        }

        /// <summary>A serializable struct or class serialized in place: its objects and art are blank, on a child named after
        /// the field, as the component's own are.</summary>
        static object InPlace(Type type, object value, string name, Component component, int depth)
        {
            value = value ?? Activator.CreateInstance(type);
            var holder = (GameObject)BlankChild(typeof(GameObject), name, component, depth);
            foreach (var g in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((g.IsPublic || g.IsDefined(typeof(SerializeField))) && g.GetValue(value) == null
                    && (BlankChild(g.FieldType, g.Name, holder.transform, depth) ?? Blank(g.FieldType, g.Name)) is Object item)
                    g.SetValue(value, item);
            return value;
        }

        static readonly Dictionary<short, OpCode> OpCodeTable = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);
        static readonly Dictionary<Type, (Dictionary<(Module, int), int> indexes, Dictionary<(Module, int), Type> casts,
            Dictionary<(Module, int), HashSet<(Module, int, int)>> indexedBy, Dictionary<(Module, int, int), int> passed, HashSet<Type> children)> Read
            = new Dictionary<Type, (Dictionary<(Module, int), int>, Dictionary<(Module, int), Type>, Dictionary<(Module, int), HashSet<(Module, int, int)>>,
                Dictionary<(Module, int, int), int>, HashSet<Type>)>();

        /// <summary>How many items a serialized list or array must hold for its component's own code to run: one more than
        /// the highest constant index that the code of the component's types reads of it, or passes to a method of theirs
        /// that reads it by that parameter, at least one.</summary>
        static int IndexedCount(Type type, FieldInfo field)
        {
            var count = 1;
            for (var t = type; t != typeof(Component); t = t.BaseType)
            {
                if (CodeReads(t).indexes.TryGetValue((field.Module, field.MetadataToken), out var n)) count = Math.Max(count, n);
                if (CodeReads(t).indexedBy.TryGetValue((field.Module, field.MetadataToken), out var parameters))
                    foreach (var parameter in parameters)
                        for (var u = type; u != typeof(Component); u = u.BaseType)
                            if (CodeReads(u).passed.TryGetValue(parameter, out var passed)) count = Math.Max(count, passed);
            }
            return count;
        }

        /// <summary>The type a serialized field's blank takes: the one that the code of the component's types casts it to,
        /// else the field's own.</summary>
        static Type CastType(Type type, FieldInfo field)
        {
            for (var t = type; t != typeof(Component); t = t.BaseType)
                if (CodeReads(t).casts.TryGetValue((field.Module, field.MetadataToken), out var cast)) return cast;
            return field.FieldType;
        }

        /// <summary>What the methods of a type (and of the types it nests) read of its fields, from their IL: the fields
        /// they index by a constant (ldfld, a constant load (ldc.i4*), then List&lt;T&gt;.get_Item or ldelem*), each with its
        /// highest index + 1, or by a computed index (Reach: an Array.IndexOf over a static array, or a call of the type's
        /// method or of an extension method that answers constants, or a loop over an enum's values), each with the count that index can reach; the computed index comes right before
        /// the read, or is stored to a local or a field (of an async or iterator state machine, a closure) that is loaded
        /// right before it, the list being the nearest list or array field loaded before; the fields they cast (ldfld, or a
        /// call of a getter that answers the field, then castclass or isinst) to a non-abstract component type that the
        /// field's type takes, each with that type; the fields they index by a parameter of theirs (ldarg*), each with the
        /// method and the parameter; the constants they pass for a parameter of their own or a base type's method (ldc.i4*
        /// found by a walk back over the stack effects of what comes between it and the call), each with the highest + 1, and
        /// the held computed indexes they pass so (a local or a field loaded there), each with its count; the
        /// types its own methods ask of itself among its children (GetComponentInChildren&lt;T&gt;, GetComponentsInChildren&lt;T&gt;).</summary>
        static (Dictionary<(Module, int), int> indexes, Dictionary<(Module, int), Type> casts,
            Dictionary<(Module, int), HashSet<(Module, int, int)>> indexedBy, Dictionary<(Module, int, int), int> passed, HashSet<Type> children) CodeReads(Type type)
        {
            lock (Read)
            {
                if (Read.TryGetValue(type, out var found)) return found;
                found = Read[type] = (new Dictionary<(Module, int), int>(), new Dictionary<(Module, int), Type>(),
                    new Dictionary<(Module, int), HashSet<(Module, int, int)>>(), new Dictionary<(Module, int, int), int>(), new HashSet<Type>());
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                var methods = type.GetNestedTypes(all).Prepend(type).SelectMany(t => t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all))
                    .Select(m => (m, code: Code(m), generic: (t.IsGenericType ? t.GetGenericArguments() : null, m.IsGenericMethod ? m.GetGenericArguments() : null)))).ToList();
                // The computed indexes stored to a local or a field, each with the count it can reach.
                var held = new Dictionary<object, int>();
                foreach (var (m, code, generic) in methods)
                    for (var k = 0; k + 1 < code.Count; k++)
                        if (code[k + 1].op.Name.StartsWith("st") && Slot(m, code[k + 1], generic) is object slot && Reach(type, m, code, k, generic) is int n)
                            held[slot] = Math.Max(held.TryGetValue(slot, out var h) ? h : 0, n);
                // An index held below the length of an array of an enum's values (Enum.GetValues(typeof(T)) stored to a local
                // or a field: a loop over the values) reaches their count.
                var values = new Dictionary<object, int>();
                foreach (var (m, code, generic) in methods)
                    for (var k = 2; k + 2 < code.Count; k++)
                        if (code[k].op == OpCodes.Call && m.Module.ResolveMethod(code[k].operand, generic.Item1, generic.Item2) is MethodInfo get
                            && get.DeclaringType == typeof(Enum) && get.Name == nameof(Enum.GetValues) && code[k - 2].op == OpCodes.Ldtoken
                            && m.Module.ResolveMember(code[k - 2].operand, generic.Item1, generic.Item2) is Type e && e.IsEnum
                            && code[code[k + 1].op == OpCodes.Castclass ? k + 2 : k + 1] is var store && store.op.Name.StartsWith("st") && Slot(m, store, generic) is object array)
                            values[array] = Enum.GetValues(e).Length;
                foreach (var (m, code, generic) in methods)
                    for (var k = 0; k + 2 < code.Count; k++)
                        if (code[k + 2].op == OpCodes.Ldlen && Slot(m, code[k], generic) is object index && Slot(m, code[k + 1], generic) is object array
                            && values.TryGetValue(array, out var n))
                            held[index] = Math.Max(held.TryGetValue(index, out var h) ? h : 0, n);
                void Count(FieldInfo field, int n) => found.indexes[(field.Module, field.MetadataToken)]
                    = Math.Max(found.indexes.TryGetValue((field.Module, field.MetadataToken), out var c) ? c : 0, n);
                foreach (var (m, code, generic) in methods)
                    for (var k = 0; k + 1 < code.Count; k++)
                    {
                        if ((code[k + 1].op == OpCodes.Castclass || code[k + 1].op == OpCodes.Isinst) && Answered(m, code[k], generic) is FieldInfo cast
                            && m.Module.ResolveType(code[k + 1].operand, generic.Item1, generic.Item2) is Type to && !to.IsAbstract
                            && typeof(Component).IsAssignableFrom(to) && cast.FieldType.IsAssignableFrom(to))
                            found.casts[(cast.Module, cast.MetadataToken)] = to;
                        if (Reads(m, code[k + 1], generic) && (Reach(type, m, code, k, generic)
                            ?? (Slot(m, code[k], generic) is object slot && held.TryGetValue(slot, out var h) ? h : (int?)null)) is int reach
                            && code.Take(k).Where(c => c.op == OpCodes.Ldfld).Select(c => m.Module.ResolveField(c.operand, generic.Item1, generic.Item2))
                                .LastOrDefault(f => f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) is FieldInfo list)
                            Count(list, reach);
                        if (k + 2 < code.Count && code[k].op == OpCodes.Ldfld && Constant(code[k + 1]) is int index && index >= 0 && Reads(m, code[k + 2], generic))
                            Count(m.Module.ResolveField(code[k].operand, generic.Item1, generic.Item2), index + 1);
                        if (Reads(m, code[k + 1], generic) && Argument(code[k]) is int argument
                            && code.Take(k).Where(c => c.op == OpCodes.Ldfld).Select(c => m.Module.ResolveField(c.operand, generic.Item1, generic.Item2))
                                .LastOrDefault(f => f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) is FieldInfo indexed)
                        {
                            if (!found.indexedBy.TryGetValue((indexed.Module, indexed.MetadataToken), out var parameters))
                                found.indexedBy[(indexed.Module, indexed.MetadataToken)] = parameters = new HashSet<(Module, int, int)>();
                            parameters.Add((m.Module, m.MetadataToken, argument));
                        }
                        if ((code[k + 1].op == OpCodes.Call || code[k + 1].op == OpCodes.Callvirt)
                            && m.Module.ResolveMethod(code[k + 1].operand, generic.Item1, generic.Item2) is MethodInfo callee && callee.DeclaringType.IsAssignableFrom(type))
                        {
                            var arguments = callee.GetParameters().Select(a => a.ParameterType).Prepend(callee.IsStatic ? null : callee.DeclaringType).Where(a => a != null).ToList();
                            for (var a = 0; a < arguments.Count; a++)
                                if (arguments[a] == typeof(int) && Pusher(m, code, k + 1, arguments.Count - 1 - a, generic) is int j && (Constant(code[j]) is int value
                                    ? value + 1 : Slot(m, code[j], generic) is object local && held.TryGetValue(local, out var bound) ? bound : (int?)null) is int most && most > 0)
                                    found.passed[(callee.Module, callee.MetadataToken, a)]
                                        = Math.Max(found.passed.TryGetValue((callee.Module, callee.MetadataToken, a), out var p) ? p : 0, most);
                            if (callee.IsGenericMethod && callee.Name.EndsWith("InChildren") && m.DeclaringType == type && !m.IsStatic
                                && Pusher(m, code, k + 1, arguments.Count - 1, generic) is int self && code[self].op == OpCodes.Ldarg_0)
                                found.children.Add(callee.GetGenericArguments()[0]);
                        }
                    }
                return found;
            }
        }

        /// <summary>Whether an instruction reads an item: ldelem*, or List&lt;T&gt;.get_Item.</summary>
        static bool Reads(MethodBase m, (OpCode op, int operand) read, (Type[], Type[]) generic)
            => read.op.Name.StartsWith("ldelem") || (read.op == OpCodes.Call || read.op == OpCodes.Callvirt)
                && m.Module.ResolveMethod(read.operand, generic.Item1, generic.Item2) is MethodInfo get && get.Name == "get_Item"
                && get.DeclaringType.IsGenericType && get.DeclaringType.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>The argument an instruction loads (ldarg.0 ... ldarg.3, ldarg.s), else null.</summary>
        static int? Argument((OpCode op, int operand) c)
            => c.op == OpCodes.Ldarg_S ? c.operand & 0xFF : c.op.Name.StartsWith("ldarg.") && c.op.OperandType == OperandType.InlineNone ? c.op.Name[6] - '0' : (int?)null;

        /// <summary>The instruction that pushes the value lying depth places below the top of the stack when code[k] runs: a
        /// walk back over the stack effects of the instructions before it; null where a branch, a jump out, an effect it
        /// can't tell or a value pushed with others comes first.</summary>
        static int? Pusher(MethodBase m, List<(OpCode op, int operand)> code, int k, int depth, (Type[], Type[]) generic)
        {
            for (var j = k - 1; j >= 0; j--)
            {
                var c = code[j];
                if (c.op.FlowControl != FlowControl.Next && c.op.FlowControl != FlowControl.Call || !(Effect(m, c, generic) is (int pop, int push)))
                    return null;
                if (depth < push) return push == 1 ? j : (int?)null;
                depth += pop - push;
            }
            return null;
        }

        /// <summary>How many values an instruction takes from the stack and how many it leaves; null where that is not told
        /// by its kind or by the method it calls.</summary>
        static (int pop, int push)? Effect(MethodBase m, (OpCode op, int operand) c, (Type[], Type[]) generic)
        {
            if (c.op == OpCodes.Call || c.op == OpCodes.Callvirt || c.op == OpCodes.Newobj)
                return m.Module.ResolveMethod(c.operand, generic.Item1, generic.Item2) is MethodBase callee
                    ? (callee.GetParameters().Length + (callee.IsStatic || c.op == OpCodes.Newobj ? 0 : 1),
                        c.op == OpCodes.Newobj || callee is MethodInfo info && info.ReturnType != typeof(void) ? 1 : 0) : ((int, int)?)null;
            int? Count(StackBehaviour b) => b == StackBehaviour.Varpop || b == StackBehaviour.Varpush ? null
                : b == StackBehaviour.Pop0 || b == StackBehaviour.Push0 ? 0 : b.ToString().Split('_').Length;
            return Count(c.op.StackBehaviourPop) is int pops && Count(c.op.StackBehaviourPush) is int pushes ? (pops, pushes) : ((int, int)?)null;
        }

        /// <summary>The value of a constant load (ldc.i4*), else null.</summary>
        static int? Constant((OpCode op, int operand) c)
            => c.op == OpCodes.Ldc_I4 || c.op == OpCodes.Ldc_I4_S ? c.operand : c.op == OpCodes.Ldc_I4_M1 ? -1
                : c.op.Name.StartsWith("ldc.i4.") ? c.op.Value - OpCodes.Ldc_I4_0.Value : (int?)null;

        /// <summary>Where an instruction stores or loads a value: a local of its method (stloc*, ldloc*) or a field (stfld,
        /// ldfld); else null.</summary>
        static object Slot(MethodBase m, (OpCode op, int operand) c, (Type[], Type[]) generic)
            => c.op.Name.StartsWith("stloc") || c.op.Name.StartsWith("ldloc") && !c.op.Name.StartsWith("ldloca")
                ? (m, c.op.OperandType == OperandType.InlineNone ? c.op.Name[6] - '0' : c.operand & 0xFF)
                : c.op == OpCodes.Stfld || c.op == OpCodes.Ldfld ? (object)m.Module.ResolveField(c.operand, generic.Item1, generic.Item2) is FieldInfo f
                    ? (f.Module, f.MetadataToken) : null : null;

        /// <summary>How many items an index computed at code[k] can reach: for a call of Array.IndexOf over a static array (the
        /// nearest ldsfld of an array before it), that array's length (its class constructor runs); for a call of a method of
        /// the type (or of a base type), or of an extension method (a value's index: ResourceType.ToIndex), that returns only constants (ldc.i4* before each ret, or stored to the local that each
        /// ret loads), the highest + 1; else null.</summary>
        static int? Reach(Type type, MethodBase m, List<(OpCode op, int operand)> code, int k, (Type[], Type[]) generic)
        {
            if (!(code[k].op == OpCodes.Call || code[k].op == OpCodes.Callvirt)
                || !(m.Module.ResolveMethod(code[k].operand, generic.Item1, generic.Item2) is MethodInfo callee)) return null;
            if (callee.DeclaringType == typeof(Array) && callee.Name == nameof(Array.IndexOf))
                return code.Take(k).Where(c => c.op == OpCodes.Ldsfld).Select(c => m.Module.ResolveField(c.operand, generic.Item1, generic.Item2))
                    .LastOrDefault(f => f.FieldType.IsArray)?.GetValue(null) is Array array ? array.Length : (int?)null;
            if (callee.ReturnType != typeof(int) || !callee.DeclaringType.IsAssignableFrom(type) && !callee.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute))) return null;
            var answer = Code(callee);
            var values = new List<int?>();
            for (var r = 1; r < answer.Count; r++)
                if (answer[r].op == OpCodes.Ret)
                    values.AddRange(answer[r - 1].op.Name.StartsWith("ldloc") && Slot(callee, answer[r - 1], (null, null)) is object local
                        ? answer.Select((c, i) => (c, i)).Where(s => s.c.op.Name.StartsWith("stloc") && local.Equals(Slot(callee, s.c, (null, null))))
                            .Select(s => Constant(answer[s.i - 1]))
                        : new[] { Constant(answer[r - 1]) });
            return values.Count > 0 && values.All(v => v != null) ? values.Max() + 1 : null;
        }

        /// <summary>A method's IL as its instructions, each with its 1- or 4-byte operand (a token, a constant, ...).</summary>
        static List<(OpCode op, int operand)> Code(MethodBase m)
        {
            var il = m.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
            var code = new List<(OpCode op, int operand)>();
            for (var i = 0; i < il.Length;)
            {
                var op = OpCodeTable[il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i]];
                i += op.Size;
                var ot = op.OperandType;
                var size = ot == OperandType.InlineNone ? 0 : ot == OperandType.ShortInlineBrTarget || ot == OperandType.ShortInlineI
                    || ot == OperandType.ShortInlineVar ? 1 : ot == OperandType.InlineVar ? 2 : ot == OperandType.InlineI8
                    || ot == OperandType.InlineR ? 8 : ot == OperandType.InlineSwitch ? 4 + 4 * BitConverter.ToInt32(il, i) : 4;
                code.Add((op, size == 1 ? (sbyte)il[i] : size == 4 ? BitConverter.ToInt32(il, i) : 0));
                i += size;
            }
            return code;
        }

        /// <summary>The field whose value an instruction leaves: its ldfld's, or that of a property getter it calls whose code
        /// answers a field of its object (ldarg.0, ldfld, then only what returns it).</summary>
        static FieldInfo Answered(MethodBase m, (OpCode op, int operand) read, (Type[], Type[]) generic)
        {
            if (read.op == OpCodes.Ldfld) return m.Module.ResolveField(read.operand, generic.Item1, generic.Item2);
            if (!(read.op == OpCodes.Call || read.op == OpCodes.Callvirt) || !(m.Module.ResolveMethod(read.operand, generic.Item1, generic.Item2)
                is MethodInfo get && get.IsSpecialName && get.Name.StartsWith("get_") && get.GetParameters().Length == 0)) return null;
            var code = Code(get).Where(c => c.op != OpCodes.Nop).ToList();
            return code.Count > 2 && code[0].op == OpCodes.Ldarg_0 && code[1].op == OpCodes.Ldfld && code.Skip(2).All(c => c.op == OpCodes.Ret
                || c.op == OpCodes.Stloc_0 || c.op == OpCodes.Ldloc_0 || c.op == OpCodes.Br_S) ? get.Module.ResolveField(code[1].operand,
                get.DeclaringType.IsGenericType ? get.DeclaringType.GetGenericArguments() : null, null) : null;
        }

        /// <summary>A serializable struct or class of the program's (not an engine object, a collection or a system type) that
        /// holds serialized objects or art.</summary>
        internal static bool Inline(Type type) => type.IsSerializable && !type.IsPrimitive && !type.IsEnum && !type.IsArray && !type.IsGenericType
            && !typeof(Object).IsAssignableFrom(type) && type.Namespace?.StartsWith("System") != true
            && type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Any(g => (g.IsPublic || g.IsDefined(typeof(SerializeField))) && typeof(Object).IsAssignableFrom(g.FieldType));

        /// <summary>A blank GameObject or component of the type (none for other types) on a child named after the field.</summary>
        static Object BlankChild(Type type, string name, Component parent, int depth)
        {
            if (type != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)) return null;
            var child = new GameObject(name);
            child.AddComponent<RectTransform>();
            child.transform.SetParent(parent.transform);
            child.blank = true;
            return type == typeof(GameObject) ? child : (Object)child.AddComponent(type, c => FillBlank(c, depth - 1));
        }

        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(Root, path);
            var assets = !Directory.Exists(dir) ? new Object[0] : Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta"))
                .Select(f => FromFile(f, type)).Where(a => a != null).ToArray();
            // Art that is shipped nowhere (an atlas, a folder of images): one blank asset named after the path.
            return assets.Length == 0 && !Shipped.Contains(Path.GetFileName(path)) && Blank(type, Path.GetFileName(path)) is Object blank ? new[] { blank } : assets;
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Complete();
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static Object FromFile(string file, Type type)
        {
            if (!Loaded.TryGetValue(file, out var asset))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".png": case ".jpg": asset = new Texture2D(2, 2); break;
                    case ".wav": case ".mp3": case ".ogg": asset = new AudioClip(); break;
                    case ".prefab": asset = new GameObject(name); ((GameObject)asset).SetActive(false); break;
                    default: asset = new TextAsset(File.ReadAllBytes(file)); break;
                }
                asset.name = name;
                Loaded[file] = asset;
            }
            if (type == typeof(Sprite) && asset is Texture2D t) return Sprite.Create(t, new Rect(0, 0, t.width, t.height), Vector2.zero);
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    /// <summary>A console has no vibrator and plays no movie: a started movie has ended at once.</summary>
    public static class Handheld
    {
        public static void Vibrate() { }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => false;
    }

    public static class SystemInfo
    {
        public static bool supportsVibration => false;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static string deviceModel => Environment.MachineName;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 1136;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum KeyCode { None = 0, Escape = 27, Return = 13, Space = 32 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>No keyboard, mouse or touch reaches a console run: nothing is ever pressed.</summary>
    public static class Input
    {
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static Vector3 mousePosition => Vector3.zero;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetButtonDown(string name) => false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> Registered = new Dictionary<string, Action>();
        static string _pending;

        /// <summary>Host API: what the scene of this name holds, built when it is loaded.</summary>
        public static void Register(string sceneName, Action build) => Registered[sceneName] = build;

        internal static bool Pending => _pending != null;

        /// <summary>At the end of the frame, the objects not kept by DontDestroyOnLoad go and the scene's own are built.</summary>
        public static void LoadScene(string sceneName) => _pending = sceneName;

        internal static void LoadPending()
        {
            var name = _pending;
            _pending = null;
            if (name == null) return;
            if (!Registered.TryGetValue(name, out var build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been registered by the host");
                return;
            }
            foreach (var go in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToArray())
                Object.DestroyNow(go);
            build();
        }
    }
}
