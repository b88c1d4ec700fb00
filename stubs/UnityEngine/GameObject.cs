// Stand-in for Unity's UnityEngine.GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeSelfValue = true, assetRoot;
        readonly Transform tr;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            tr = (Transform)Lifecycle.Attach(this, typeof(Transform));
            Lifecycle.objects.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag and any int as a layer here, while Unity reports an
        /// error for a tag missing from the project's tag list or a layer outside 0 to 31.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
        internal bool isAsset => assetRoot || (tr.parentT != null && tr.parentT.go.isAsset);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Lifecycle.ActivationChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add " + type);
                return null;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && !r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = Lifecycle.Attach(this, type);
            Serialization.FillDefaults(c, 0);
            Lifecycle.Sync(c);
            return c;
        }

        static bool Is(Component c, Type t) => !c.destroyed && t.IsInstanceOfType(c);

        public Component GetComponent(Type type) => comps.FirstOrDefault(c => Is(c, type));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => comps.Where(c => Is(c, typeof(T))).Cast<T>().ToArray();

        IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in comps.ToArray()) if (Is(c, type)) yield return c;
            foreach (Transform ch in tr.children.ToArray())
                foreach (Component c in ch.go.InChildren(type, includeInactive)) yield return c;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parentT)
                if (t.go.activeInHierarchy && t.go.GetComponent(typeof(T)) is T c) return c;
            return default(T);
        }

        public static GameObject Find(string name) => Lifecycle.Live(true).FirstOrDefault(g => g.name == name);
    }
}
