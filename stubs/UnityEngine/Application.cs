/*
 * A stand-in for the Unity engine: Application, Time and the host that runs the game. The start
 * (example/) gives the host a table of scenes by build index; the host loads them, runs frames
 * (physics, Start, Update, InvokeRepeating, OnGUI, then what is destroyed and the level to load)
 * and feeds the frame's taps, touches and keys.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Application {
        public static int loadedLevel { get; internal set; }

        // Replaces the scene at the end of the frame.
        public static void LoadLevel(int index) { Host.levelToLoad = index; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit() {
            Console.WriteLine("quit");
            Host.quit = true;
        }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // What one frame drew.
    public sealed class Drawn {
        public string kind, skin, text;
        public Rect rect;
        public Color color;

        public override string ToString() {
            return kind + " " + skin + " " + rect + " \"" + text.Replace("\n", "\\n") + "\" " + color;
        }
    }

    public static class Host {
        public const float FrameTime = 0.02f;
        // Builds the scene of a build index; the start sets it.
        public static Action<int> scenes;
        public static Action<int> sceneLoaded;
        public static readonly List<Drawn> drawn = new List<Drawn>();
        // The frame's touches, in screen pixels from the bottom left, and keys by name.
        public static readonly List<Vector2> touches = new List<Vector2>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static bool quit;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static Vector2? click;
        internal static int levelToLoad = -1;
        internal static bool loading;

        internal sealed class Invoke {
            public MonoBehaviour target;
            public string method;
            public float next, rate;
        }

        public static IList<GameObject> objects { get { return scene.AsReadOnly(); } }

        // A game object kept out of the scene, for Instantiate.
        public static GameObject Prefab(string name) {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void LoadLevel(int index) {
            foreach (GameObject go in scene.ToArray()) {
                SendAll(go, "OnDestroy", null);
                Kill(go);
            }
            scene.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            Physics.Clear();
            loading = true;
            scenes(index);
            loading = false;
            Application.loadedLevel = index;
            levelToLoad = -1;
            foreach (GameObject go in scene.ToArray()) SendAll(go, "Awake", null);
            if (sceneLoaded != null) sceneLoaded(index);
        }

        // A tap at x,y of the screen, y from the top: a GUI click, and a touch for that frame.
        public static void Tap(float x, float y) {
            click = new Vector2(x, y);
            touches.Add(new Vector2(x, Screen.height - y));
            Frame();
        }

        public static void Frame() {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics.Step(Time.deltaTime);
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts) {
                if (!script.started && script != null) {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts) {
                if (script != null) Send(script, "Update");
            }
            foreach (Invoke invoke in invokes.ToArray()) {
                if (invoke.target != null && Time.time >= invoke.next) {
                    invoke.next += invoke.rate;
                    Send(invoke.target, invoke.method);
                }
            }
            drawn.Clear();
            foreach (MonoBehaviour script in scripts) {
                if (!script.started) continue;
                GUI.Reset();
                Send(script, "OnGUI");
            }
            click = null;
            touches.Clear();
            keys.Clear();
            while (destroyQueue.Count > 0) {
                GameObject go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (go.destroyed) continue;
                SendAll(go, "OnDestroy", null);
                Kill(go);
                scene.Remove(go);
            }
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
        }

        internal static void Draw(string kind, Rect rect, string text) {
            drawn.Add(new Drawn { kind = kind, skin = GUI.skin.name, rect = rect, text = text, color = GUI.contentColor });
        }

        internal static GameObject Clone(GameObject original) {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components) {
                if (c is Transform) continue;
                Component clone = c.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
                copy.components.Add(clone);
            }
            // As in Unity, references to the original or its parts now point at the copy's.
            foreach (Component c in copy.components) {
                if (!(c is MonoBehaviour)) continue;
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    object value = field.GetValue(c);
                    if (value == (object)original) field.SetValue(c, copy);
                    int index = original.components.IndexOf(value as Component);
                    if (index >= 0) field.SetValue(c, copy.components[index]);
                }
            }
            if (!loading) SendAll(copy, "Awake", null);
            return copy;
        }

        static void Kill(GameObject go) {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        static List<MonoBehaviour> Scripts() {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in scene) {
                foreach (Component c in go.components) {
                    if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
                }
            }
            return scripts;
        }

        internal static void SendAll(GameObject go, string message, object argument) {
            foreach (Component c in go.components.ToArray()) Send(c, message, argument);
        }

        // Calls the script's method of that name, as Unity does, where it has one.
        internal static void Send(Component target, string message, object argument = null) {
            if (!(target is MonoBehaviour)) return;
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { argument });
            } catch (TargetInvocationException e) {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
