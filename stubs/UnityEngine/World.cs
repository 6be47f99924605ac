// A stand-in for the Unity engine: the frame loop, coroutines, destruction and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int yieldedFrame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's handle on the engine: one call runs one frame.</summary>
    public static class Engine
    {
        /// <summary>
        /// Unlike Unity's loop, a frame calls no FixedUpdate.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.clock += Time.deltaTime;
            Time.time = (float)Time.clock;
            List<MonoBehaviour> live = World.Behaviours();
            foreach (MonoBehaviour b in live)
                if (World.Running(b) && !b.started) { b.started = true; World.Call(b, "Start"); }
            foreach (MonoBehaviour b in live) if (b.started && World.Running(b)) World.Call(b, "Update");
            foreach (Coroutine c in World.coroutines.ToArray())
            {
                if (c.yieldedFrame == Time.frameCount || Time.time + 0.0001f < c.resumeAt) continue;
                World.coroutines.Remove(c);
                if (c.owner && c.owner.gameObject.activeInHierarchy) World.Step(c);
            }
            foreach (MonoBehaviour b in live) if (b.started && World.Running(b)) World.Call(b, "LateUpdate");
            foreach (KeyValuePair<Object, float> d in World.pendingDestroy.ToArray())
            {
                if (d.Value > Time.time + 0.0001f) continue;
                World.pendingDestroy.Remove(d);
                World.DestroyNow(d.Key);
            }
        }
    }

    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) { Wake((MonoBehaviour)c); all.Add((MonoBehaviour)c); }
            return all;
        }

        internal static bool Running(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        // Calls a message the way Unity does: by name, public or not; an exception is logged and the game goes on.
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            string key = b.GetType().FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        // Runs a coroutine to its next yield.
        internal static void Step(Coroutine c)
        {
            try { if (!c.routine.MoveNext()) return; }
            catch (Exception e) { Debug.Log(e); return; }
            // Only WaitForSeconds delays the coroutine. Any other yielded value, a nested
            // coroutine included, resumes it next frame, whereas Unity waits until a nested
            // coroutine finishes.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
            c.yieldedFrame = Time.frameCount;
            coroutines.Add(c);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called on destroyed behaviours, unlike Unity.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject g = obj as GameObject;
            if (g == null)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                obj.destroyed = true;
                return;
            }
            foreach (GameObject part in Tree(g))
            {
                part.destroyed = true;
                foreach (Component c in part.components) c.destroyed = true;
                objects.Remove(part);
            }
            g.transform.SetParent(null, false);
        }

        internal static void Clear()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            coroutines.Clear();
            pendingDestroy.Clear();
        }
    }
}
