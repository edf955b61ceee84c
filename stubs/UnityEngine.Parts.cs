// Stand-in for the Unity engine's services (UnityEngine, UnityEngine.SceneManagement): time,
// application and scene loading, PlayerPrefs kept in a file, the log, input, audio and animation
// that keep state only, the navigation agent, plain-shape physics and the camera.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame here lasts exactly 1/60 s, so deltaTime is that fixed step times the time
        /// scale; in Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
        /// <summary>Scaled time since the program started.</summary>
        public static float time => (float)Engine.ScaledNow;
    }

    public static class Application
    {
        /// <summary>
        /// Nothing reads this here; Unity uses it to pace the frames.
        /// </summary>
        public static int targetFrameRate;
        /// <summary>The build index of the scene that is loaded.</summary>
        public static int loadedLevel { get; internal set; }
        public static bool isLoadingLevel => Engine.pendingLoad != null;

        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneNames[index]);
        public static void Quit() => Engine.Quit();
        /// <summary>
        /// Only writes the address to the log; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public class AsyncOperation : YieldInstruction { }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static IReadOnlyDictionary<string, object> All => values;

        /// <summary>Reads the prefs kept in the file, one "key&lt;tab&gt;int|string&lt;tab&gt;value" a line.</summary>
        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { Escape, Home }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
        /// <summary>
        /// Only the left button (0) can be down here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.MouseDown;
        /// <summary>In pixels, from the bottom left of the screen.</summary>
        public static Vector3 mousePosition => Engine.MousePosition;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here; Unity gives the current size of the window or screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public struct Touch { }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float spatialBlend;
        public float minDistance = 1;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// Playback keeps only state: isPlaying stays true until Stop or Pause, whereas Unity
        /// clears it when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; isPaused = false; }
        public void Stop() { isPlaying = false; isPaused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (AudioSource)base.CloneFor(owner);
            copy.oneShots = new List<AudioClip>();
            return copy;
        }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public AnimationClip clip;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        /// <summary>The name of the clip that plays, or null.</summary>
        public string playing { get; private set; }

        /// <summary>
        /// Any name gives a new state with a clip of that name; Unity gives null for a name it has
        /// no state for.
        /// </summary>
        public AnimationState this[string name] => new AnimationState { clip = new AnimationClip { name = name } };
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => playing = animation;
    }

    /// <summary>Walks its object straight at the destination, facing it, speed units a second.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8;
        public Vector3 destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        internal void Move()
        {
            var to = destination - transform.position;
            if (to.magnitude < 1e-4f) return;
            var flat = new Vector3(to.x, 0, to.z);
            if (flat.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(flat);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    /// <summary>A sphere about center (in the object's space) of the given radius.</summary>
    public class Collider : Behaviour
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal virtual float HalfSpan => 0;
        internal Vector3 WorldCenter => transform.position + transform.rotation * center;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = WorldCenter, b = other.WorldCenter;
            float flat2 = (a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z);
            float gap = Math.Max(0, Math.Abs(a.y - b.y) - HalfSpan - other.HalfSpan);
            float reach = radius + other.radius;
            return flat2 + gap * gap < reach * reach;
        }

        /// <summary>The distance along the ray to this shape, or null when the ray misses it.</summary>
        internal virtual float? Cast(Vector3 origin, Vector3 direction) => Sphere(origin, direction, WorldCenter, radius);

        internal static float? Sphere(Vector3 origin, Vector3 direction, Vector3 centre, float radius)
        {
            var oc = origin - centre;
            float b = Vector3.Dot(oc, direction), c = Vector3.Dot(oc, oc) - radius * radius, disc = b * b - c;
            if (disc < 0) return null;
            var root = (float)Math.Sqrt(disc);
            // With the origin inside the sphere this picks the exit distance, so the ray hits the
            // shape it starts in; Unity's Raycast does not detect colliders that contain its
            // origin.
            float t = -b - root >= 0 ? -b - root : -b + root;
            return t >= 0 ? t : (float?)null;
        }
    }

    /// <summary>A vertical capsule: height from end to end, radius about its axis.</summary>
    public class CapsuleCollider : Collider
    {
        public float height = 2;

        internal override float HalfSpan => Math.Max(0, height / 2 - radius);

        internal override float? Cast(Vector3 origin, Vector3 direction)
        {
            var c = WorldCenter;
            var hits = new List<float?>
            {
                Sphere(origin, direction, c + Vector3.up * HalfSpan, radius),
                Sphere(origin, direction, c - Vector3.up * HalfSpan, radius),
            };
            // The round side: solve for the ray's flat distance to the axis.
            float px = origin.x - c.x, pz = origin.z - c.z;
            float qa = direction.x * direction.x + direction.z * direction.z;
            float qb = 2 * (px * direction.x + pz * direction.z), qc = px * px + pz * pz - radius * radius;
            var disc = qb * qb - 4 * qa * qc;
            if (qa > 1e-8f && disc >= 0)
                foreach (var sign in new[] { -1, 1 })
                {
                    var t = (-qb + sign * (float)Math.Sqrt(disc)) / (2 * qa);
                    var y = origin.y + direction.y * t - c.y;
                    if (t >= 0 && Math.Abs(y) <= HalfSpan) hits.Add(t);
                }
            return hits.Where(h => h != null).Min();
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>Finds the nearest enabled collider on an active object that the ray meets.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            float best = maxDistance;
            foreach (var c in Engine.Active().SelectMany(g => g.components.OfType<Collider>()))
            {
                var t = c.enabled ? c.Cast(origin, direction) : null;
                if (t == null || t > best) continue;
                best = t.Value;
                hitInfo = new RaycastHit { point = origin + direction * best, distance = best, collider = c };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.RequestLoad(sceneName);
            return new AsyncOperation();
        }
    }
}
