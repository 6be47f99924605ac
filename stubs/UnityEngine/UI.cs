// A stand-in for the Unity engine: the UI components, event data, scene loading and serialization attribute.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f);
        public int resizeTextMaxSize = 40;
    }

    public class Image : MonoBehaviour
    {
        public Sprite overrideSprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        /// <summary>The slider's position, held between 0 and 1.</summary>
        public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAs : Attribute { public FormerlySerializedAs(string oldName) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public GameObject[] GetRootGameObjects() { return World.objects.FindAll(g => g.transform.parent == null).ToArray(); }
    }

    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;

        /// <summary>The host registers the code that builds each scene.</summary>
        public static void Register(string name, Action build) { builders[name] = build; }

        public static Scene GetActiveScene() { return active; }

        /// <summary>Empties the scene and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name)) { Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            World.Clear();
            active = new Scene { name = name };
            builders[name]();
        }
    }
}
