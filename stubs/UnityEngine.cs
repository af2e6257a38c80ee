// Stand-in for the Unity engine (Unity 4's UnityEngine): only the members that src/, the start and the tests call,
// each doing its plain work. No rendering, no collision detection, no sound. Engine is the host's side: the scene,
// the level builder and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> scene = new();
        public static Action<string> build;
        public static Action contacts;
        public static bool quit;
        internal static List<Object> dead = new();
        static List<(IEnumerator e, float at)> jobs = new();

        public static void Load(string name) { scene.Clear(); jobs.Clear(); Application.loadedLevelName = name; build(name); }

        // One frame: FixedUpdate and the physics step (gravity, then the move), the contacts, Update, coroutines, OnGUI, destroys, a level load.
        public static void Frame()
        {
            // Every frame lasts exactly 0.02 s times timeScale here, unlike Unity, whose Update
            // deltaTime follows real frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            // FixedUpdate and the physics step run once per frame here; Unity runs them zero or
            // more times per frame to hold a fixed rate.
            Run("FixedUpdate");
            foreach (var b in scene.SelectMany(g => g.parts.OfType<Rigidbody2D>()).ToArray())
            {
                b.velocity += new Vector2(0, -9.81f) * Time.deltaTime;
                var p = b.transform.position;
                b.transform.position = new Vector3(p.x + b.velocity.x * Time.deltaTime, p.y + b.velocity.y * Time.deltaTime, p.z);
            }
            contacts?.Invoke();
            Run("Update");
            // A coroutine started in Start or Update that yields null resumes in this same frame's
            // pass here; Unity resumes it in the next frame.
            foreach (var j in jobs.ToArray())
                if (Time.time >= j.at) { jobs.Remove(j); Step(j.e); }
            GUI.drawn.Clear();
            Run("OnGUI");
            // Destroying a component does nothing here, since only GameObjects leave the scene;
            // Unity removes the component.
            foreach (var o in dead) scene.Remove(o as GameObject);
            dead.Clear();
            Input.buttons.Clear();
            Input.keys.Clear();
            Input.tap = null;
            if (Application.next is string n) { Application.next = null; Load(n); }
        }

        static void Run(string method)
        {
            foreach (var c in scene.SelectMany(g => g.parts).ToArray())
            {
                if (c is MonoBehaviour m && !m.started) { m.started = true; Call(c, "Start", null); }
                Call(c, method, null);
            }
        }

        internal static bool Call(Component c, string method, object arg)
        {
            // Only public methods are found here, while Unity also calls private Start, Update and
            // message methods.
            var f = c.GetType().GetMethod(method);
            f?.Invoke(c, f.GetParameters().Length == 0 ? null : new[] { arg });
            return f != null;
        }

        internal static void Step(IEnumerator e)
        {
            if (e.MoveNext()) jobs.Add((e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    /// <summary>
    /// No == override here, so a destroyed object never compares equal to null, unlike in Unity.
    /// </summary>
    public class Object
    {
        public string name;
        public static void Destroy(Object o) => Engine.dead.Add(o);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Takes only a component and returns the clone's Transform whatever type was passed;
            // Unity accepts any object and returns a clone of the same type.
            var o = ((Component)original).gameObject;
            var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
            copy.parts.Clear();
            foreach (var c in o.parts)
            {
                // The copied started flag means a clone of a started behaviour never gets Start,
                // unlike Unity.
                var n = (Component)c.MemberwiseClone();
                n.gameObject = copy;
                copy.parts.Add(n);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy.transform;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> parts = new();

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); return c; }
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();

        public void SendMessage(string method, object arg = null)
        {
            if (parts.ToArray().Count(c => Engine.Call(c, method, arg)) == 0) Console.WriteLine("SendMessage " + method + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D>();
        public void SendMessage(string method, object arg = null) => gameObject.SendMessage(method, arg);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new(1, 1, 1);
        public Quaternion rotation = new(0, 0, 0, 1);

        // Degrees about each axis, in Unity's order (z, then x, then y), each from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                var q = rotation;
                return new(Deg(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                    Deg(Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y))),
                    Deg(Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
        }

        static float Deg(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
        public void RotateAroundLocal(Vector3 axis, float radians) => rotation = rotation * Quaternion.AngleAxis(axis, radians);
    }

    public class Camera : Component
    {
        public Color backgroundColor;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
        public static Camera mainCamera => main;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // A force acts for one fixed step on a mass of 1.
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class Renderer : Component { public Material material = new(); }
    public class Material : Object { public Texture mainTexture; }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class GUIStyle { public string name; }
    public class Collision2D { public GameObject gameObject; }
    public class WaitForSeconds { public float seconds; public WaitForSeconds(float s) => seconds = s; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        /// <summary>
        /// A zero vector becomes NaN here; Unity's Normalize sets it to zero.
        /// </summary>
        public void Normalize() { var m = (float)Math.Sqrt(sqrMagnitude); x /= m; y /= m; z /= m; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        internal static Quaternion AngleAxis(Vector3 axis, float radians)
        {
            float s = (float)Math.Sin(radians / 2);
            return new(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(radians / 2));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            const float r = (float)(Math.PI / 180);
            return AngleAxis(Vector3.up, y * r) * AngleAxis(new(1, 0, 0), x * r) * AngleAxis(new(0, 0, 1), z * r);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time { public static float time, deltaTime = 0.02f, timeScale = 1; }

    public static class Screen
    {
        public static int width = 480, height = 854, sleepTimeout;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public enum KeyCode { Escape }

    // The start sets the input; what is pressed counts for the next frame only.
    public static class Input
    {
        public static Vector3 acceleration;
        public static Dictionary<string, float> axes = new();
        public static HashSet<string> buttons = new();
        public static HashSet<KeyCode> keys = new();
        public static Vector2? tap;
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButtonDown(string name) => buttons.Contains(name);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static string next;
        public static void LoadLevel(string name) => next = name;
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>
    /// Values live only in memory here; Unity's PlayerPrefs persist between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new();
        public static int GetInt(string key, int otherwise = 0) => ints.GetValueOrDefault(key, otherwise);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // Records what each frame draws; a Button is true when the frame's tap lies in it, and the first such takes the tap.
    public static class GUI
    {
        public static List<string> drawn = new();
        public static void Label(Rect r, string text, GUIStyle style) => drawn.Add("Label " + text);
        public static void DrawTexture(Rect r, Texture image) => drawn.Add("Texture " + image.name);

        public static bool Button(Rect r, string text, GUIStyle style = null)
        {
            drawn.Add("Button " + (text != "" ? text : style.name));
            if (Input.tap is not Vector2 p || p.x < r.x || p.x >= r.x + r.width || p.y < r.y || p.y >= r.y + r.height) return false;
            Input.tap = null;
            return true;
        }
    }

    public static class Physics2D
    {
        static HashSet<(int, int)> ignored = new();
        public static void IgnoreLayerCollision(int a, int b) => ignored.Add((Math.Min(a, b), Math.Max(a, b)));
        public static bool GetIgnoreLayerCollision(int a, int b) => ignored.Contains((Math.Min(a, b), Math.Max(a, b)));
    }

    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
    }
}
