// Stand-in for the Unity engine (UnityEngine.dll): prefabs. Instantiate copies a GameObject tree
// and its components' serialized fields (public or [SerializeField], as Unity serializes them),
// pointing references inside the copied tree at the copies. A layout file (.asset, README
// "Engine stand-in") describes a prefab or a ScriptableObject as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    static class Prefab
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Clone(GameObject src, Vector3? position, Quaternion? rotation, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Awaken(map);
            return copy;
        }

        // A scene's blank placeholder (Resources/Scenes/<name>.asset, a layout): the nodes below
        // its root become the scene's root objects, awoken once all of them are made.
        internal static void OpenScene(string name)
        {
            if (!File.Exists(Path.Combine(Resources.Root, "Scenes", name + ".asset"))) return;
            var scene = (GameObject)Resources.Load("Scenes/" + name, typeof(GameObject));
            var map = new Dictionary<object, object>();
            var copy = CopyTree(scene, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            foreach (Transform root in copy.transform) root.SetParent(null, false);
            copy.DestroyNow();
            Awaken(map);
        }

        static void Awaken(Dictionary<object, object> map)
        {
            var made = map.Values.OfType<GameObject>().ToList();
            foreach (var go in made) go.asset = false;
            foreach (var go in made)
                if (go.activeInHierarchy)
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) if (!mb.awoken) mb.Activate();
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true) { layer = src.layer, tag = src.tag };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            var t = go.transform;
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            map[src.transform] = t;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = go.AddComponent(c.GetType(), false);
            foreach (Transform child in src.transform) CopyTree(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (!engineType && !Serialized(f)) continue;
                    if (Copy(f.GetValue(from), f.FieldType, map, depth, out var v)) f.SetValue(to, v);
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        static bool Copy(object value, Type type, Dictionary<object, object> map, int depth, out object result)
        {
            result = value;
            if (value == null) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            var vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType) return true;
            // Values at depth 8 or more are not copied, and neither are delegates, so the copy's
            // field keeps what AddComponent gave it. A component's own fields are depth 0, and
            // each nested class, array or list adds one. Unity's own serialization depth limit is
            // ten.
            if (depth > 7 || value is Delegate) return false;
            if (value is Array arr)
            {
                var copy = Array.CreateInstance(vt.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) if (Copy(arr.GetValue(i), vt.GetElementType(), map, depth + 1, out var e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(vt);
                foreach (var item in (IList)value) { Copy(item, vt.GetGenericArguments()[0], map, depth + 1, out var e); list.Add(e); }
                result = list;
                return true;
            }
            var lib = vt.Assembly.GetName().Name;
            // Other classes are copied field by field only when they are marked Serializable and
            // do not come from the base libraries. A Dictionary field is therefore left as the new
            // component has it.
            if (!vt.IsSerializable || lib == "mscorlib" || lib == "netstandard" || lib.StartsWith("System")) return false;
            result = FormatterServices.GetUninitializedObject(vt);
            CopyFields(value, result, map, depth + 1);
            return true;
        }

        // --- layout files --------------------------------------------------------------------
        // Unindented line: a node path below the root ("." is the root). Indented line without
        // "=": a component type name added to the node. Indented "member = value": a field or
        // property of the last component (or of the GameObject when none is named yet).
        internal static Object Load(string file, string name)
        {
            var root = new GameObject(name, true);
            GameObject node = root;
            object target = root;
            Object asset = null;
            var refs = new List<Action>();
            int n = 0;
            foreach (var raw in File.ReadAllLines(file))
            {
                n++;
                var line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.Trim().StartsWith("#")) continue;
                if (!char.IsWhiteSpace(line[0])) { node = line == "." ? root : MakePath(root, line); target = node; continue; }
                line = line.Trim();
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    var type = FindType(line) ?? throw new InvalidDataException(file + ":" + n + ": no type " + line);
                    // A ScriptableObject or Material line makes a standalone asset instead of a
                    // component. Later members are set on it, and Load returns it instead of the
                    // node tree.
                    if (typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(Material)) target = asset = (Object)Activator.CreateInstance(type, true);
                    else target = node.GetComponent(type) ?? node.AddComponent(type, true);
                    continue;
                }
                var member = line.Substring(0, eq).Trim();
                var text = line.Substring(eq + 1).Trim();
                var obj = target; var at = file + ":" + n;
                // References (@path) are set only after every line is read, so they can name nodes
                // and components declared further down the file.
                if (text.StartsWith("@")) refs.Add(() => Set(obj, member, text, root, at)); else Set(obj, member, text, root, at);
            }
            foreach (var r in refs) r();
            if (asset != null)
            {
                asset.name = name;
                root.DestroyNow();
                Engine.Send(asset, "Awake", null);
                Engine.Send(asset, "OnEnable", null);
                return asset;
            }
            return root;
        }

        static GameObject MakePath(GameObject root, string path)
        {
            var t = root.transform;
            foreach (var part in path.Split('/'))
            {
                var next = t.Find(part);
                if (next == null) { next = new GameObject(part, true).transform; next.SetParent(t, false); }
                t = next;
            }
            return t.gameObject;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x));
                if (t != null) break;
            }
            return types[name] = t;
        }

        static void Set(object target, string member, string text, GameObject root, string at)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, Fields);
                if (f != null) { f.SetValue(target, Parse(text, f.FieldType, root, at)); return; }
                var p = t.GetProperty(member, Fields);
                if (p != null && p.CanWrite) { p.SetValue(target, Parse(text, p.PropertyType, root, at), null); return; }
            }
            throw new InvalidDataException(at + ": " + target.GetType().Name + " has no member " + member);
        }

        static object Parse(string text, Type type, GameObject root, string at)
        {
            var inv = CultureInfo.InvariantCulture;
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = text.Length == 0 ? new string[0] : text.Split(';');
                var arr = Array.CreateInstance(et, items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(Parse(items[i].Trim(), et, root, at), i);
                return type.IsArray ? arr : Activator.CreateInstance(type, arr);
            }
            if (text.StartsWith("@"))
            {
                var path = text.Substring(1);
                var go = path == "." ? root : root.transform.Find(path)?.gameObject;
                if (go == null) throw new InvalidDataException(at + ": no node " + path);
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            // Only the two characters backslash and n are turned into a line break; no other
            // escape is read.
            if (type == typeof(string)) return text.Replace("\\n", "\n");
            if (type == typeof(AnimationClip)) return AnimationClip.Parse(text);
            if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                return Resources.Load(text, type);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            float[] f = typeof(ValueType).IsAssignableFrom(type) && !type.IsPrimitive
                ? text.Split(',').Select(s => float.Parse(s.Trim(), inv)).Concat(new float[4]).ToArray() : null;
            if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
            if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
            if (type == typeof(Vector4)) return new Vector4(f[0], f[1], f[2], f[3]);
            // Rotations are written as Euler angles, and missing numbers are padded with zeros, so
            // "90" gives (90, 0, 0).
            if (type == typeof(Quaternion)) return Quaternion.Euler(f[0], f[1], f[2]);
            // Alpha is 1 when only three numbers are given, so "1,0,0" is opaque red.
            if (type == typeof(Color)) return new Color(f[0], f[1], f[2], text.Split(',').Length > 3 ? f[3] : 1f);
            if (type == typeof(Rect)) return new Rect(f[0], f[1], f[2], f[3]);
            return Convert.ChangeType(text, type, inv);
        }
    }
}
