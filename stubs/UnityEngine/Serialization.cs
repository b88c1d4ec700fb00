// Stand-in for Unity's serializer: default-filled serialized fields and Instantiate's deep copy with reference remapping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serialization
    {
        /// <summary>
        /// Nested [Serializable] objects are filled and copied only to this depth; Unity's
        /// serializer allows ten levels.
        /// </summary>
        const int MaxDepth = 7;
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Type[] core = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour),
            typeof(ScriptableObject), typeof(Transform), typeof(GameObject), typeof(object), typeof(ValueType) };
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        static Type Element(Type t) => t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null;

        static bool IsCustom(Type t) =>
            !t.IsPrimitive && !t.IsEnum && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
            && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);

        static bool Serializable(Type t, bool element = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && t.Assembly == engine) return true;
            Type e = Element(t);
            if (e != null) return !element && (!t.IsArray || t.GetArrayRank() == 1) && Serializable(e, true);
            return IsCustom(t);
        }

        static bool Skipped(Type t) => typeof(Delegate).IsAssignableFrom(t) || (Element(t) != null && Skipped(Element(t)));

        /// <summary>The fields Unity would store: serialized fields of scripts, all but [NonSerialized] of engine types.</summary>
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] r)) return r;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && !core.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || Skipped(f.FieldType)) continue;
                    if (t.Assembly == engine || (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)))
                        list.Add(f);
                }
            return fieldCache[type] = list.ToArray();
        }

        /// <summary>Leaves serialized fields as Unity's loader does: no null strings, arrays, lists or [Serializable] objects.</summary>
        internal static object FillDefaults(object obj, int depth)
        {
            if (obj == null || (depth > 0 && obj.GetType().Assembly == engine)) return obj;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                Type ft = f.FieldType, e = Element(ft);
                object v = f.GetValue(obj);
                if (ft == typeof(string)) v = v ?? "";
                else if (e != null)
                {
                    v = v ?? (ft.IsArray ? Array.CreateInstance(e, 0) : New(ft));
                    if (IsCustom(e) && depth < MaxDepth)
                    {
                        IList l = (IList)v;
                        for (int i = 0; i < l.Count; i++) l[i] = FillDefaults(l[i] ?? New(e), depth + 1);
                    }
                }
                else if (IsCustom(ft) && depth < MaxDepth) v = FillDefaults(v ?? New(ft), depth + 1);
                else continue;
                f.SetValue(obj, v);
            }
            return obj;
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth), i);
                return r;
            }
            if (IsList(t))
            {
                var r = (IList)New(t);
                foreach (object x in (IList)v) r.Add(Copy(x, map, depth));
                return r;
            }
            if (depth >= MaxDepth || !(t.IsValueType || IsCustom(t))) return v;
            object c = t.IsValueType ? RuntimeHelpers.GetObjectValue(v) : New(t);
            CopyFields(v, c, map, depth + 1);
            return c;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), map, depth));
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)New(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject so) Lifecycle.Created(so);
                return copy;
            }
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            GameObject root = CloneTree(src, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, map, 0);
                    if (c is Behaviour b) ((Behaviour)pair.Value).enabledSelf = b.enabledSelf;
                    FillDefaults(pair.Value, 0);
                }
            root.name = src.name + "(Clone)";
            Transform rt = root.transform;
            rt.localScale = src.transform.localScale;
            if (parent != null && !worldStays)
            {
                rt.localPosition = src.transform.localPosition;
                rt.localRotation = src.transform.localRotation;
                rt.SetParent(parent, false);
            }
            else
            {
                rt.localPosition = position ?? src.transform.position;
                rt.localRotation = rotation ?? src.transform.rotation;
                rt.SetParent(parent, true);
            }
            root.SetActive(src.activeSelf);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfValue = false;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.comps)
                if (!(c is Transform)) map[c] = Lifecycle.Attach(go, c.GetType());
            foreach (Transform ch in src.transform.children)
            {
                GameObject cg = CloneTree(ch.go, map);
                Transform t = cg.transform;
                t.localPosition = ch.localPosition;
                t.localRotation = ch.localRotation;
                t.localScale = ch.localScale;
                t.SetParent(go.transform, false);
                cg.activeSelfValue = ch.go.activeSelfValue;
            }
            return go;
        }
    }
}
