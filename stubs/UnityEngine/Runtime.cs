// Stands in for the Unity engine: time, input, the application, scenes, and Engine, the part that a host drives
// to load scenes, run frames and print the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {
    public static class Time {
        internal static double level;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => (float)level;
    }

    public enum KeyCode { Escape }

    public static class Input {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static bool pressed;

        // The host holds these axes, buttons and keys for the frames to come; each is pressed anew.
        public static void Hold(IDictionary<string, float> heldAxes, IEnumerable<string> buttons) {
            axes = new Dictionary<string, float>(heldAxes);
            held = new HashSet<string>(buttons);
            pressed = true;
        }

        // A press is down on its first frame only.
        internal static void NextFrame() {
            down = pressed ? held : new HashSet<string>();
            pressed = false;
        }

        /// <summary>
        /// The held value is returned at once, with no ramp; Unity's GetAxis smooths keyboard axes
        /// over several frames.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;
        public static bool GetButtonDown(string name) => down.Contains(name);
        /// <summary>
        /// Keys share the set of held buttons and are matched by the KeyCode's name, so a held
        /// "Escape" token counts as that key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    }

    public static class Application {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Only Engine.quit is set: the current frame still runs to its end, and the host stops
        /// before the next one.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor {
        public static CursorLockMode lockState = CursorLockMode.None;
        public static bool visible = true;
    }

    public class Event { }

    public static class GUI {
        internal static readonly List<(GameObject owner, string text)> labels = new List<(GameObject, string)>();
        internal static GameObject owner;
        /// <summary>
        /// The rectangle is ignored. The text is only kept for Screen, under the object whose
        /// script is being called.
        /// </summary>
        public static void Label(Rect position, string text) { labels.Add((owner, text)); }
    }

    // Not a Unity type: loads scenes, runs frames of 0.02 s scaled by Time.timeScale, and draws the screen.
    public static class Engine {
        const float step = 0.02f;
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pending;
        public static bool quit;
        public static string scene { get; private set; }

        public static void Load(string name) {
            GameObject.all.Clear();
            scene = name;
            pending = null;
            Time.level = fixedTime = 0;
            SceneManagement.SceneManager.scenes[name]();
        }

        public static void Frame() {
            Time.deltaTime = step * Time.timeScale;
            Time.level += Time.deltaTime;
            Input.NextFrame();
            // New scripts get only Start here, with no Awake or OnEnable before it as Unity gives
            // them.
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
                script.started = true;
                Call(script, "Start");
            }
            while (fixedTime + step <= Time.level + 1e-6) {
                fixedTime += step;
                Each("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) body.Step(step);
            }
            Each("Update");
            Each("LateUpdate");
            GUI.labels.Clear();
            Each("OnGUI");
            if (pending != null) Load(pending);
        }

        static List<MonoBehaviour> Scripts() => Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(s => s.enabled).ToList();

        static void Each(string method) {
            foreach (MonoBehaviour script in Scripts()) {
                if (script.started && script.enabled && script.gameObject.activeInHierarchy) Call(script, method);
            }
        }

        internal static void Call(MonoBehaviour script, string method, params object[] args) {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo found)) {
                methods[(type, method)] = found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            GUI.owner = script.gameObject;
            found?.Invoke(script, args);
        }

        // One line for the scene, then one for each active object, indented under its parent.
        public static string Screen() {
            StringBuilder screen = new StringBuilder($"scene={scene} time={N(Time.timeSinceLevelLoad)} timeScale={N(Time.timeScale)} volume={N(AudioListener.volume)} cursor={Cursor.lockState} cursorVisible={Cursor.visible}\n");
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null)) Draw(root.transform, "", screen);
            return screen.ToString();
        }

        static void Draw(Transform t, string indent, StringBuilder screen) {
            if (!t.gameObject.activeSelf) return;
            screen.Append($"{indent}{t.name} position={V(t.position)} rotation={V(t.rotation.eulerAngles)}");
            foreach (Component c in t.gameObject.components) {
                screen.Append(c switch {
                    RectTransform r => $" anchoredPosition=({N(r.anchoredPosition.x)},{N(r.anchoredPosition.y)})",
                    UI.Image i => $" sprite={i.sprite?.name ?? "none"} alpha={N(i.color.a)}",
                    UI.Text x => $" text=\"{x.text?.Replace("\n", "\\n")}\"",
                    UI.Slider s => $" value={N(s.value)}",
                    AudioSource a => $" clip={a.clip?.name ?? "none"} pitch={N(a.pitch)} volume={N(a.volume)} playing={a.isPlaying}",
                    Light l => $" intensity={N(l.intensity)}",
                    MonoBehaviour m => Fields(m),
                    _ => ""
                });
            }
            foreach (var label in GUI.labels.Where(l => l.owner == t.gameObject)) screen.Append($" label=\"{label.text}\"");
            screen.Append('\n');
            foreach (Transform child in t.children) Draw(child, indent + "  ", screen);
        }

        // A script's number, bool and string fields as the inspector shows them.
        static string Fields(MonoBehaviour script) {
            string type = script.GetType().Name, shown = script.enabled ? "" : $" {type}.enabled=False";
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector))) continue;
                object value = f.GetValue(script);
                if (value is float || value is int) shown += $" {type}.{f.Name}={N(Convert.ToSingle(value))}";
                else if (value is bool || value is string) shown += $" {type}.{f.Name}={value}";
            }
            return shown;
        }

        static string V(Vector3 v) => $"({N(v.x)},{N(v.y)},{N(v.z)})";
        static string N(float f) => (Math.Round(f, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
    }

    public static class Physics {
        /// <summary>
        /// Gravity is fixed and read-only here, whereas Unity's can be set, and the stub Rigidbody
        /// never applies it.
        /// </summary>
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The host registers how each scene is built.
        public static void Register(string name, Action build) { scenes[name] = build; }

        // Takes effect at the end of the frame.
        public static void LoadScene(string name) {
            if (scenes.ContainsKey(name)) Engine.pending = name;
            else Console.Error.WriteLine($"Scene '{name}' couldn't be loaded because it has not been registered.");
        }
    }
}

namespace UnityEngine.XR {
    public static class XRDevice {
        /// <summary>
        /// This is always false, so no headset is ever reported.
        /// </summary>
        public static bool isPresent => false;
    }
}
