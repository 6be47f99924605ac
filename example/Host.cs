// The host plays the Unity engine's part: it registers the two scenes, starts in the menu and turns
// typed commands into frames, taps and collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds of game time that each simulated frame advances; wait runs its seconds divided by
    /// this, so "wait 1" runs 50 frames.
    /// </summary>
    const float Frame = 0.02f;

    // Each command with the word counts it takes.
    static readonly Dictionary<string, int[]> commands = new Dictionary<string, int[]> {
        { "click", new[] { 3, 4 } }, { "slide", new[] { 3 } }, { "wait", new[] { 2 } }, { "enter", new[] { 3 } }, { "exit", new[] { 3 } },
        { "hit", new[] { 3 } }, { "pref", new[] { 3 } }, { "scene", new[] { 2 } }, { "look", new[] { 1 } } };

    public static void Main()
    {
        Scenes.Register();
        // Loading a scene by name uses the builders registered on the line before.
        SceneManager.LoadScene("Menu");
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    public static void Do(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so extra spaces
        // do no harm and a blank line does nothing.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        int[] arity;
        // An unknown word or a wrong word count is reported and nothing runs, not even the first
        // frame of an unseen scene.
        if (!commands.TryGetValue(w[0], out arity) || !arity.Contains(w.Length)) { Console.WriteLine("Unknown command: " + line.Trim()); return; }
        // The player sees a loaded scene only after its first frame; the phone's storage is there before.
        if (Scenes.unseen && w[0] != "pref" && w[0] != "scene") { Scenes.unseen = false; Engine.Frame(Frame); }
        // A script method called by reflection throws its error wrapped in
        // TargetInvocationException, so the inner one is printed whole; other failures, such as a
        // word that is not a number, get one line.
        try { Run(w); }
        catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        catch (Exception e) { Console.WriteLine("Can't do " + line.Trim() + ": " + e.Message); }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "click": Click(w); break;
            case "slide":
                GameObject s = Find(w[1]);
                if (s == null) return;
                if (s.GetComponent<Slider>() == null) Console.WriteLine(w[1] + " has no slider");
                else s.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
                break;
            case "wait":
                // Seconds become whole frames by rounding, so "wait 0.009" runs none.
                for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Frame); n > 0; n--) Engine.Frame(Frame);
                break;
            case "enter": case "exit": case "hit": Touch(w[0], w[1], w[2]); break;
            case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
            case "scene": SceneManager.LoadScene(w[1]); break;
            case "look": Look(); break;
        }
    }

    // What a button or event trigger wired to a public method of a script on the object does.
    static void Click(string[] w)
    {
        GameObject g = Find(w[1]);
        if (g == null) return;
        // Scripts are tried in the order GetComponents gives them, and the first with a public
        // method of that name is called; an overloaded name makes GetMethod throw, which Do
        // reports.
        foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(w[2]);
            if (m == null) continue;
            // A BaseEventData parameter gets a new event; otherwise the first parameter takes the
            // fourth word converted to its type, so "click Prev Select 2" passes 2, and the other
            // parameters take their defaults.
            object[] args = m.GetParameters().Select((p, i) => p.ParameterType == typeof(BaseEventData) ? new BaseEventData()
                : i == 0 && w.Length > 3 ? Convert.ChangeType(w[3], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
            m.Invoke(script, args);
            return;
        }
        Console.WriteLine(w[1] + " has no method " + w[2]);
    }

    // Trigger and collision messages go to both objects, each with the other's collider.
    static void Touch(string kind, string first, string second)
    {
        // Both names are looked up before the check, so Find reports each missing one.
        GameObject a = Find(first), b = Find(second);
        if (a == null || b == null) return;
        // A collider counts only when it is enabled and its object is active in the hierarchy; if
        // both lack one, only the first is named.
        Collider ca = EnabledCollider(a), cb = EnabledCollider(b);
        if (ca == null || cb == null) { Console.WriteLine("No enabled collider on " + (ca == null ? first : second)); return; }
        if (kind == "hit")
        {
            // Each side gets a Collision naming the other object, with one contact at the other's
            // position; the first object hears first.
            a.SendMessage("OnCollisionEnter", new Collision(b, new[] { new ContactPoint { point = b.transform.position } }));
            b.SendMessage("OnCollisionEnter", new Collision(a, new[] { new ContactPoint { point = a.transform.position } }));
            return;
        }
        string message = kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
        a.SendMessage(message, cb);
        b.SendMessage(message, ca);
    }

    static Collider EnabledCollider(GameObject g)
    {
        Collider c = g.GetComponent<Collider>();
        return g.activeInHierarchy && c != null && c.enabled ? c : null;
    }

    static void Look()
    {
        foreach (Text t in UnityEngine.Object.FindObjectsOfType(typeof(Text))) Console.WriteLine("text " + t.name + ": \"" + t.text + "\" " + t.color);
        foreach (Button b in UnityEngine.Object.FindObjectsOfType(typeof(Button))) Console.WriteLine("button " + b.name + (b.interactable ? "" : " (can't be pressed)"));
        foreach (Slider s in UnityEngine.Object.FindObjectsOfType(typeof(Slider))) Console.WriteLine("slider " + s.name + ": " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera))) if (c.enabled) Console.WriteLine("camera " + c.name);
    }

    /// <summary>An object by its name, or by a path of names joined by '/'; an active one first.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject found = null;
        // Walks the active scene with parents before children; a later match replaces the found
        // one only when that one is inactive in the hierarchy and the new one active, so the first
        // active match wins, else the first match.
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            foreach (GameObject g in Tree(root))
                if (Matches(g.transform, names, names.Length - 1) && (found == null || !found.activeInHierarchy && g.activeInHierarchy)) found = g;
        if (found == null) Console.WriteLine("No object named " + path);
        return found;
    }

    static IEnumerable<GameObject> Tree(GameObject g)
    {
        yield return g;
        for (int i = 0; i < g.transform.childCount; i++)
            foreach (GameObject child in Tree(g.transform.GetChild(i).gameObject)) yield return child;
    }

    // The last name is the object's own; the names before it are its ancestors, in order.
    static bool Matches(Transform t, string[] names, int i)
    {
        // The object's own name must match; then any ancestor, not only the parent, may match the
        // name before it, so "Canvas/BuyText" finds BuyText under BuyLabel under Canvas. It fails
        // when names remain but the ancestors run out.
        if (t == null || t.name != names[i]) return false;
        for (Transform above = t.parent; i > 0 && above != null; above = above.parent)
            if (Matches(above, names, i - 1)) return true;
        return i == 0;
    }
}
