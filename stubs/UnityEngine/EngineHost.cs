// Plain stand-in for the Unity engine, not Unity itself: the host's side (frame step, keys, scene
// reset, prefabs) and the engine's static services that the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    /// <summary>What Unity's player loop does, driven by the example and the tests in its place.</summary>
    public static class EngineHost
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due, rate;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>(), destroyed = new List<GameObject>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InputAction> actions = new List<InputAction>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        internal static string sceneName = "", pendingScene;
        internal static int frame;

        /// <summary>Set by Application.Quit: the host stops stepping frames.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Drops every object and timer and starts an empty scene of that name at time 0.</summary>
        public static void Reset(string name = "")
        {
            foreach (var list in new System.Collections.IList[] { scene, destroyed, invocations, coroutines, actions }) list.Clear();
            held.Clear(); pressed.Clear(); released.Clear();
            (sceneName, pendingScene, frame, HasQuit) = (name, null, 0, false);
            (Time.time, Time.deltaTime, Time.timeScale) = (0, 0, 1);
        }

        /// <summary>An object that neither runs nor is found by tag (make its children here too); Instantiate makes live copies of it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Press(KeyCode key) { held.Add(key); pressed.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); released.Add(key); }

        /// <summary>One frame of the given length, in Unity's order.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var action in actions.ToList()) action.Poll();
            ForEachRunning(c => { if (c.awake && !c.started) { c.started = true; c.Send("Start"); } });
            ForEachRunning(c => { if (c.started) c.Send("FixedUpdate"); });
            ForEachRunning(c => { if (c.started) c.Send("Update"); });
            foreach (var due in invocations.Where(i => i.due <= Time.time).ToList())
            {
                if (due.rate > 0) due.due += due.rate; else invocations.Remove(due);
                due.target.Send(due.method);
            }
            foreach (var coroutine in coroutines.Where(c => c.frame < frame && c.due <= Time.time).ToList()) coroutine.Resume();
            ForEachRunning(c => { if (c.started) c.Send("LateUpdate"); });
            foreach (var gone in destroyed.ToList()) Remove(gone);
            destroyed.Clear();
            if (pendingScene != null)
            {
                foreach (var root in scene.Where(g => g.transform.parent == null).ToList()) Remove(root);
                (sceneName, pendingScene) = (pendingScene, null);
            }
            pressed.Clear(); released.Clear();
        }

        static void ForEachRunning(Action<Component> call)
        {
            foreach (var gameObject in scene.ToList())
                foreach (var component in gameObject.components.ToList())
                    if (gameObject.Running) call(component);
        }

        static void Remove(GameObject gone)
        {
            foreach (var gameObject in gone.Subtree().ToList())
            {
                if (gameObject.Running) foreach (var component in gameObject.components.ToList()) component.Sleep();
                gameObject.inScene = false;
                scene.Remove(gameObject);
                invocations.RemoveAll(i => i.target.gameObject == gameObject);
            }
        }

        /// <summary>Copies the object, its components' fields and its children; references inside the copy point into the copy.</summary>
        internal static GameObject Clone(GameObject original, Action<Transform> place)
        {
            var copies = new Dictionary<object, object>();
            var root = Copy(original, null, copies);
            foreach (var (from, to) in copies)
                if (from is Component component && !(from is Transform)) CopyFields(component, (Component)to, copies);
            place?.Invoke(root.transform);
            foreach (var gameObject in root.Subtree())
                if (gameObject.Running) foreach (var component in gameObject.components.ToList()) component.Wake();
            return root;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1)) copies[component] = copy.Attach(component.GetType());
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>The scripts' public fields, as Unity serializes them, and the engine components' own state.</summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> copies)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && type.Assembly != typeof(Component).Assembly) continue;
                    var value = field.GetValue(from);
                    if (value is Array array) value = array.Clone();
                    else if (value != null && copies.TryGetValue(value, out var inCopy)) value = inCopy;
                    field.SetValue(to, value);
                }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>0 stops time and deltaTime; Update still runs.</summary>
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, Tab, Escape, Space, A, C, D, E, H, I, J, K, L, O, Q, S, T, U, W, X, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1 }

    /// <summary>The legacy input manager with its default axes and buttons.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => EngineHost.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => EngineHost.pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => EngineHost.released.Contains(key);

        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow),
            "Vertical" => Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup."),
        };

        /// <summary>Keys give -1, 0 or 1 at once: no smoothing here.</summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName switch
        {
            "Fire1" => KeyCode.Mouse0,
            "Fire2" => KeyCode.Mouse1,
            "Jump" => KeyCode.Space,
            _ => throw new ArgumentException("Input Button " + buttonName + " is not setup."),
        });

        static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => EngineHost.HasQuit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the current scene's objects go and the named scene is active; the host builds its objects.</summary>
        public static void LoadScene(string sceneName) => EngineHost.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = EngineHost.sceneName };
    }
}
