// A stand-in for the Unity engine: time, saved settings, logging and the plain components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        // Kept in double precision, so that long sessions don't drift.
        internal static double clock;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    /// <summary>Saved settings, kept in memory. A key never set reads as the default, 0.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        /// <summary>
        /// Only SetInt stores values in this stub, so GetFloat always returns the default. In Unity
        /// it returns a float saved with SetFloat.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>The phone's vibration motor, which this stand-in reports as a line.</summary>
    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera, on an active object, tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object c in FindObjectsOfType(typeof(Camera))) if (((Camera)c).enabled && ((Camera)c).tag == "MainCamera") return (Camera)c;
                return null;
            }
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// This stub plays no sound and only sets the flag, which stays true until Stop is called.
        /// In Unity, isPlaying turns false by itself when a clip that does not loop reaches its
        /// end.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { int v; integers.TryGetValue(name, out v); return v; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        /// <summary>The other object in the collision.</summary>
        public GameObject gameObject { get; private set; }
        public ContactPoint[] contacts { get; private set; }
        public Collision(GameObject other, ContactPoint[] contacts) { gameObject = other; this.contacts = contacts; }
    }

    public class Material : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class Sprite : Object { }
}
