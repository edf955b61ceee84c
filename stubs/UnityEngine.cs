// Stand-in for the Unity engine (UnityEngine): objects, components, the lifecycle calls and the
// frame loop, with only the members that the game's scripts, the weapon kit and the host call.
// The rules it keeps are those of design.md section 2, except that WaitForSeconds and
// InvokeRepeating count game time, which stops while the time scale is 0, as in the engine
// (WaitForSecondsRealtime counts unscaled time). Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => !a ? !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) g.Remove();
            else if (obj is Component c && c) c.gameObject.RemoveComponent(c);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, as the cast throws for any other object;
            // Unity's Instantiate also accepts a component and clones its object.
            var copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var g in copy.SelfAndDescendants()) if (g.activeInHierarchy) Engine.Wake(g);
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

        // The engine promises no order among several matches; this stand-in gives the newest first.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Active().Reverse()
                .SelectMany(g => type.IsInstanceOfType(g) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray<Object>())
                .ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            var wasActive = SelfAndDescendants().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (Engine.building) return;
            if (value) { foreach (var g in SelfAndDescendants().Where(g => g.activeInHierarchy)) Engine.Wake(g); }
            else foreach (var g in wasActive) Engine.Sleep(g);
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // The serializer leaves no public string or array field null.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
                else if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            components.Add(c);
            if (!Engine.building && activeInHierarchy) Engine.Wake(this);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour b) Engine.Stop(b, true);
            c.destroyed = true;
            components.Remove(c);
        }

        /// <summary>
        /// Compares whole names, so a name with '/' matches only an object named exactly so;
        /// Unity's Find walks the hierarchy along such a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        // Of several objects with the tag, the newest, as FindObjectsOfType orders them.
        public static GameObject FindWithTag(string tag) => Engine.Active().LastOrDefault(g => g.tag == tag);
        /// <summary>
        /// Any tag is accepted, so one that no active object has gives null; Unity throws for a tag
        /// that is not defined in its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.SelfAndDescendants()) yield return g;
        }

        internal void Remove()
        {
            if (destroyed) return;
            var all = SelfAndDescendants().ToList();
            foreach (var g in all.Where(g => g.activeInHierarchy).ToList()) Engine.Sleep(g);
            foreach (var g in all)
            {
                foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour b) Engine.Stop(b, true); }
                g.destroyed = true;
                Engine.objects.Remove(g);
            }
            transform.parent?.children.Remove(transform);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent is null ? name + "(Clone)" : name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components.Where(c => !(c is Transform)))
                copy.components.Add(c.CloneFor(copy));
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
                {
                    if (value && !b.live) { b.live = true; Engine.Send(b, "OnEnable"); }
                    else if (!value && b.live) { b.live = false; Engine.Send(b, "OnDisable"); }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = c.started = c.live = false;
            return c;
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            Engine.Run(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.ScaledNow + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position; var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public int GetSiblingIndex() => (parentTransform?.children ?? Engine.objects.Where(g => g.transform.parent is null).Select(g => g.transform).ToList()).IndexOf(this);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            var turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        internal override Component CloneFor(GameObject owner) => throw new InvalidOperationException();
    }

    public enum Space { World, Self }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>
    /// The player loop of this stand-in, which the host drives: the scene's objects, the frames,
    /// the coroutines and repeated invokes, the held input and the scene loads.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static (string name, Action build)[] buildList = new (string, Action)[0];
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool building;
        internal static int? pendingLoad;

        static int Frame;
        public static bool Quitting { get; internal set; }
        public static TextWriter Log = Console.Error;
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static bool MouseDown;
        public static Vector3 MousePosition;
        /// <summary>Told the name of each scene that loads.</summary>
        public static Action<string> SceneLoaded;

        internal static double Now => Frame / 60.0;
        /// <summary>Game time: frames counted at the time scale, as Time.time.</summary>
        internal static double ScaledNow;
        public static IEnumerable<GameObject> Objects => objects.ToList();
        public static string[] SceneNames => buildList.Select(s => s.name).ToArray();
        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        /// <summary>Starts afresh with the build list and the file that keeps the PlayerPrefs.</summary>
        public static void Boot(string prefsFile, params (string name, Action build)[] scenes)
        {
            objects.Clear(); routines.Clear(); invokes.Clear(); touching.Clear(); Keys.Clear();
            buildList = scenes; pendingLoad = null; Frame = 0; ScaledNow = 0; Quitting = false; MouseDown = false;
            Time.timeScale = 1;
            PlayerPrefs.Open(prefsFile);
        }

        public static void Load(int index)
        {
            // Removing an object also ends its coroutines and invokes.
            foreach (var g in objects.ToList()) g.Remove();
            touching.Clear();
            pendingLoad = null;
            Application.loadedLevel = index;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            foreach (var g in objects.ToList()) if (g.activeInHierarchy) Wake(g);
            SceneLoaded?.Invoke(buildList[index].name);
        }

        internal static void RequestLoad(string name)
        {
            var index = Array.FindIndex(buildList, s => s.name == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build list");
            pendingLoad = index;
        }

        /// <summary>One frame: Start, Update, coroutines and invokes, agents, triggers, a load.</summary>
        public static void Step()
        {
            Frame++;
            ScaledNow += Time.timeScale / 60.0;
            var behaviours = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (b && !b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours)
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && (r.realtime ? Now : ScaledNow) >= r.due - 1e-6) Advance(r);
            foreach (var i in invokes.ToList())
            {
                if (!invokes.Contains(i) || ScaledNow < i.due - 1e-6) continue;
                i.due += i.rate;
                Send(i.owner, i.method);
            }
            foreach (var agent in Active().SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
                if (agent.enabled) agent.Move();
            // Trigger messages come after Update, the coroutines and the agents here; Unity sends
            // them in its physics step, before Update.
            Touch();
            if (pendingLoad is int next) Load(next);
        }

        internal static void Wake(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!g.activeInHierarchy) return;
                if (!b) continue;
                if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
                if (b.enabled && !b.live && g.activeInHierarchy) { b.live = true; Send(b, "OnEnable"); }
            }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Stop(b, false);
                if (b.live) { b.live = false; Send(b, "OnDisable"); }
            }
        }

        // Coroutines end with their object; repeated invokes end only when it is destroyed.
        internal static void Stop(MonoBehaviour b, bool destroyed)
        {
            routines.RemoveAll(r => r.owner == (object)b);
            if (destroyed) invokes.RemoveAll(i => i.owner == (object)b);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>Calls a lifecycle or message method by name; an exception is logged and play goes on.</summary>
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Log.WriteLine(e.InnerException); }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            routines.Remove(r);
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Log.WriteLine(e); return; }
            if (!more || !r.owner || !r.owner.gameObject.activeInHierarchy) return;
            // WaitForSeconds counts game time, which stops while the time scale is 0, as in the engine;
            // WaitForSecondsRealtime counts unscaled time; anything else resumes on the next frame.
            r.realtime = !(r.body.Current is WaitForSeconds);
            // Any other yield, such as a Coroutine or an AsyncOperation, resumes after one frame
            // here; Unity waits for that coroutine to finish or that load to complete.
            r.due = r.body.Current is WaitForSeconds w ? ScaledNow + w.seconds : Now + (r.body.Current is WaitForSecondsRealtime t ? t.seconds : FrameTime);
            routines.Add(r);
        }

        static void Touch()
        {
            var colliders = Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (Related(a.transform, b.transform) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Every overlapping pair of enabled colliders outside one hierarchy gets
                    // OnTriggerEnter with no trigger flag or Rigidbody needed, and no
                    // OnTriggerStay or OnTriggerExit follows; Unity needs a trigger collider and a
                    // Rigidbody in the pair.
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList()) Send(m, "OnTriggerEnter", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList()) Send(m, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static bool Related(Transform a, Transform b)
        {
            for (var t = a; t != null; t = t.parent) if (t == (object)b) return true;
            for (var t = b; t != null; t = t.parent) if (t == (object)a) return true;
            return false;
        }

        internal static void Quit()
        {
            if (Quitting) return;
            // Marks Quitting, sends OnApplicationQuit and saves the prefs, but does not end the
            // program; Unity's Quit ends the player.
            Quitting = true;
            foreach (var b in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public bool realtime; }

        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }
    }
}
