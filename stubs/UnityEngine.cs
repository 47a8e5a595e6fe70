// A stand-in for the Unity engine: the types and members that the scripts call, with real
// rotation maths, and the smallest part of the engine itself (objects and components, one frame
// step, messages by name, the scene and quit requests) for a host to play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rotation = System.Numerics.Quaternion;

namespace UnityEngine
{
    public enum KeyCode { Escape, Alpha1, Alpha2 }

    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    /// <summary>
    /// Keeps its own world position and rotation; nothing calls a parent, so there is no hierarchy.
    /// </summary>
    public class Transform : Component
    {
        Rotation rotation = Rotation.Identity;

        public Vector3 position { get; set; }

        public Vector3 up => Direction(Vector3.up);

        /// <summary>
        /// Unity's order: z about Z first, then x about X, then y about Y; each in 0..360.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get
            {
                Rotation q = rotation;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z, Space.Self);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) =>
            Turn(Rotation.CreateFromYawPitchRoll(Radians(yAngle), Radians(xAngle), Radians(zAngle)), relativeTo);

        public void Rotate(Vector3 axis, float angle, Space relativeTo) =>
            Turn(Rotation.CreateFromAxisAngle(System.Numerics.Vector3.Normalize(new(axis.x, axis.y, axis.z)), Radians(angle)), relativeTo);

        public void Translate(Vector3 translation) => position += Direction(translation);

        void Turn(Rotation turn, Space relativeTo) =>
            rotation = Rotation.Normalize(relativeTo == Space.Self ? rotation * turn : turn * rotation);

        Vector3 Direction(Vector3 local)
        {
            var world = System.Numerics.Vector3.Transform(new(local.x, local.y, local.z), rotation);
            return new Vector3(world.X, world.Y, world.Z);
        }

        static float Radians(float degrees) => degrees * MathF.PI / 180f;

        static float Degrees(float radians) => (radians * 180f / MathF.PI + 360f) % 360f;
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => activeSelf = value;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once, as Unity does; the frame step runs the rest.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            if (coroutine.Step()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class Collider : Component
    {
    }

    public class ScriptableObject
    {
    }

    public class Texture2D
    {
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        float wait;

        internal Coroutine(IEnumerator routine) => this.routine = routine;

        /// <summary>
        /// Runs to the next yield; false once the routine has ended.
        /// </summary>
        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0f;
            return true;
        }

        internal bool Advance(float deltaTime) => (wait -= deltaTime) > 0f || Step();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>
    /// What Unity does itself and the scripts never call: the scene's objects, input, frames and
    /// messages.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// The scene index that LoadScene asked for; the host loads it after the frame.
        /// </summary>
        public static int? sceneToLoad;
        public static bool quit;

        /// <summary>
        /// Drops the scene's objects and their coroutines before another scene is built.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            sceneToLoad = null;
        }

        /// <summary>
        /// One frame: Start once before a behaviour's first Update, then Update, then coroutines;
        /// a key press lasts this frame only.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", BindingFlags.NonPublic | BindingFlags.Public);
            }
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update", BindingFlags.NonPublic | BindingFlags.Public);
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.Advance(deltaTime)) coroutines.Remove(coroutine);
            keysDown.Clear();
        }

        /// <summary>
        /// Calls the method of that name that a script declares with the given access, on every
        /// behaviour of the scene that has one; false when none has.
        /// </summary>
        public static bool Send(string methodName, BindingFlags access, params object[] args)
        {
            bool found = false;
            foreach (var behaviour in Behaviours())
                found |= Call(behaviour, methodName, access, args);
            return found;
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Call(MonoBehaviour behaviour, string methodName, BindingFlags access, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(methodName, access | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            method?.Invoke(behaviour, args);
            return method != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
