// Stand-in for Unity's player loop: object registries, messages, activation, destruction and frame phases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<ScriptableObject> scriptables = new List<ScriptableObject>();
        internal static readonly List<(Object obj, float due)> pendingDestroys = new List<(Object, float)>();
        static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Hook for engine parts, run at the end of EngineHost.Reset.</summary>
        internal static Action Resetting;

        class InvokeTimer
        {
            public MonoBehaviour owner;
            public string name;
            public float due, rate;
        }

        internal static Component Attach(GameObject go, Type type)
        {
            var c = (Component)Serialization.New(type);
            c.go = go;
            go.comps.Add(c);
            if (c is Behaviour b) behaviours.Add(b);
            return c;
        }

        internal static void Created(ScriptableObject so)
        {
            scriptables.Add(so);
            Send(so, "Awake");
            Send(so, "OnEnable");
        }

        internal static IEnumerable<GameObject> Live(bool activeOnly) =>
            objects.ToArray().Where(g => !g.destroyed && !g.isAsset && (!activeOnly || g.activeInHierarchy));

        /// <summary>Active live objects of a type, or with all every object and asset (FindObjectsOfTypeAll).</summary>
        internal static IEnumerable<Object> Find(Type type, bool all)
        {
            GameObject[] gos = objects.Where(g => !g.destroyed && (all || (!g.isAsset && g.activeInHierarchy))).ToArray();
            IEnumerable<Object> r = type.IsAssignableFrom(typeof(GameObject)) ? gos : Enumerable.Empty<Object>();
            r = r.Concat(gos.SelectMany(g => g.comps).Where(type.IsInstanceOfType));
            r = r.Concat(scriptables.Where(s => !s.destroyed && type.IsInstanceOfType(s)));
            if (all) r = r.Concat(Resources.Assets().Where(a => a && type.IsInstanceOfType(a)));
            return r.Distinct().ToList();
        }

        internal static MethodInfo Method(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out MethodInfo m)) return m;
            for (Type k = t; m == null && k != null && k != typeof(Object); k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args);
            return methods[(t, name, args)] = m;
        }

        internal static object Send(Object target, string message, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), message, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static object CallByName(MonoBehaviour mb, string name, object value)
        {
            if (value != null && Method(mb.GetType(), name, 1) != null) return Send(mb, name, value);
            if (Method(mb.GetType(), name, 0) != null) return Send(mb, name);
            if (Method(mb.GetType(), name, 1) != null) return Send(mb, name, value);
            Debug.LogError("Coroutine '" + name + "' couldn't be started!");
            return null;
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.</summary>
        internal static void Sync(Component c)
        {
            if (c.destroyed || !(c is Behaviour b)) return;
            bool act = b.go.activeInHierarchy && !b.go.isAsset;
            if (!act && b is MonoBehaviour mb) Coroutines.Stop(mb, _ => true);
            if (act && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                if (b.destroyed) return;
                act = b.go.activeInHierarchy && !b.go.isAsset;
            }
            bool want = act && b.enabledSelf;
            if (want == b.onEnabled) return;
            b.onEnabled = want;
            Send(b, want ? "OnEnable" : "OnDisable");
        }

        internal static void ActivationChanged(GameObject go)
        {
            foreach (Component c in go.comps.ToArray()) Sync(c);
            foreach (Transform ch in go.transform.children.ToArray())
                if (ch.go.activeSelfValue) ActivationChanged(ch.go);
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform ch in go.transform.children) Subtree(ch.go, list);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                var all = new List<GameObject>();
                Subtree(go, all);
                Component[] comps = all.SelectMany(g => g.comps).ToArray();
                foreach (Component c in comps) Disable(c);
                foreach (Component c in comps) if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
                foreach (Component c in comps) Kill(c);
                foreach (GameObject g in all) { g.destroyed = true; objects.Remove(g); }
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                Disable(c);
                if (c.awoken) Send(c, "OnDestroy");
                Kill(c);
                c.go.comps.Remove(c);
            }
            else
            {
                if (o is ScriptableObject so && scriptables.Remove(so))
                {
                    Send(so, "OnDisable");
                    Send(so, "OnDestroy");
                }
                o.destroyed = true;
            }
        }

        static void Disable(Component c)
        {
            if (c is Behaviour b && b.onEnabled)
            {
                b.onEnabled = false;
                Send(b, "OnDisable");
            }
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            if (!(c is Behaviour b)) return;
            behaviours.Remove(b);
            if (b is MonoBehaviour mb)
            {
                Coroutines.Stop(mb, _ => true);
                CancelInvoke(mb, null);
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            if (Method(mb.GetType(), name, 0) == null)
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
            else invokes.Add(new InvokeTimer { owner = mb, name = name, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name) =>
            invokes.RemoveAll(t => ReferenceEquals(t.owner, mb) && (name == null || t.name == name));

        static void RunInvokes()
        {
            foreach (InvokeTimer t in invokes.ToArray())
            {
                if (!invokes.Contains(t) || Time.time < t.due) continue;
                if (t.rate > 0f) t.due += t.rate;
                else invokes.Remove(t);
                if (t.owner) Send(t.owner, t.name);
            }
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (b.destroyed || !b.onEnabled || b.started) continue;
                    b.started = again = true;
                    if (Send(b, "Start") is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
                }
            }
        }

        static void Phase(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (!b.destroyed && b.onEnabled && b.started && Method(b.GetType(), message, 0) != null) Send(b, message);
        }

        internal static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame on its fixed timestep.
            Phase("FixedUpdate");
            Phase("Update");
            Coroutines.Run(false);
            RunInvokes();
            Phase("LateUpdate");
            EngineHost.GUIText.Clear();
            // OnGUI runs once per frame here, while Unity calls it once per GUI event, such as
            // layout, repaint and input.
            Phase("OnGUI");
            Coroutines.Run(true);
            for (int i; (i = pendingDestroys.FindIndex(p => p.due <= Time.time)) >= 0;)
            {
                Object o = pendingDestroys[i].obj;
                pendingDestroys.RemoveAt(i);
                DestroyNow(o);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.comps) c.destroyed = true;
            }
            foreach (ScriptableObject s in scriptables) s.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            scriptables.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            Coroutines.all.Clear();
            Resetting?.Invoke();
        }
    }
}
