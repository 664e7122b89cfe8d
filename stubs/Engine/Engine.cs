// Stand-in for the engine's frame loop, time, levels, input, physics and logging (written for this
// project from what src/ calls). A step is 0.02 s of simulated time: queued host messages, pending Starts,
// FixedUpdate, Update, due Invokes and coroutines, OnGUI; then a requested level load takes effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float StepSeconds = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(float due, string method, object arg)> messages = new List<(float, string, object)>();
        static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
        static List<MonoBehaviour> deferredAwake;
        static int pendingLevel = -1;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

        /// <summary>Set by the host to end the program's loop.</summary>
        public static bool QuitRequested;
        public static float time { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        /// <summary>Forgets every object, level, message and input: a fresh engine.</summary>
        public static void Reset()
        {
            objects.Clear(); pendingStart.Clear(); coroutines.Clear(); invokes.Clear(); messages.Clear(); levels.Clear();
            pendingLevel = -1; time = 0; QuitRequested = false; deferredAwake = null;
            Application.loadedLevelName = string.Empty; Application.loadedLevel = -1;
            Input.Reset(); GUI.Reset(); PlayerPrefs.DeleteAll(); GL.Calls.Clear();
            Screen.Reset(); Application.targetFrameRate = 0;
        }

        public static void RegisterLevel(int index, string name, Action build) { levels[index] = (name, build); }

        /// <summary>Builds objects the way a scene file does: Awake and OnEnable come after all are wired.</summary>
        public static void Build(Action build)
        {
            List<MonoBehaviour> outer = deferredAwake;
            deferredAwake = new List<MonoBehaviour>();
            try { build(); }
            finally
            {
                List<MonoBehaviour> woken = deferredAwake;
                deferredAwake = outer;
                foreach (MonoBehaviour mb in woken) Added(mb);
            }
        }

        /// <summary>Replaces the scene with the registered level at once.</summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keepOnLoad) Destroy(go);
            objects.RemoveAll(o => o.destroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = levels[index].name;
            Build(levels[index].build);
        }
        internal static void RequestLevel(int index) { pendingLevel = index; }

        /// <summary>Queues a message for every active object with a method of that name (as the host's UnitySendMessage).</summary>
        public static void SendMessageToAll(string method, object arg, float delay = 0)
        {
            messages.Add((time + delay, method, arg));
        }

        public static void Run(float seconds)
        {
            int steps = (int)Math.Round(seconds / StepSeconds);
            for (int i = 0; i < steps && !QuitRequested; i++) Step();
        }

        public static void Step()
        {
            time += StepSeconds;
            foreach (var m in messages.Where(m => m.due <= time + 1e-4f).ToList())
            {
                messages.Remove(m);
                foreach (MonoBehaviour mb in Live().ToList())
                    if (Find(mb.GetType(), m.method) != null) Call(mb, m.method, m.arg);
            }
            foreach (MonoBehaviour mb in pendingStart.ToList())
            {
                if (!mb.gameObject.activeInHierarchy || !mb.enabled || mb.destroyed) continue;
                pendingStart.Remove(mb);
                mb.started = true;
                object r = Call(mb, "Start");
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            Input.BeginStep();
            // FixedUpdate runs exactly once per step here, whereas Unity may run it several times
            // or not at all in a frame.
            Each("FixedUpdate");
            ResumeCoroutines(true);
            Each("Update");
            foreach (InvokeEntry inv in invokes.Where(i => i.due <= time + 1e-4f).ToList())
            {
                if (!invokes.Contains(inv) || inv.owner.destroyed || !inv.owner.gameObject.activeInHierarchy) continue;
                if (inv.rate < 0) invokes.Remove(inv); else inv.due += inv.rate;
                Call(inv.owner, inv.method);
            }
            // A coroutine that yields null from Start, from Update or from the fixed phase moves
            // on again in this same step, unlike Unity, which resumes it in the next frame.
            ResumeCoroutines(false);
            GUI.BeginStep();
            // OnGUI is called once per step, unlike Unity, which calls it at least once for layout
            // and once for repaint each frame, plus once per input event.
            Each("OnGUI");
            GUI.EndStep();
            Input.EndStep();
            objects.RemoveAll(o => o.destroyed);
            if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; LoadLevel(level); }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(mb => mb.enabled && mb.awoken && !mb.destroyed);
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in Live().Where(b => b.started && Find(b.GetType(), method) != null).ToList())
                if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, method);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methodCache[(type, name)] = found;
        }

        /// <summary>Calls a message by name; an exception is written to standard error and the loop goes on.</summary>
        internal static object Call(MonoBehaviour mb, string method, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), method);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (method == "OnMouseDown" && r is IEnumerator e) StartCoroutine(mb, e);
                return r;
            }
            catch (TargetInvocationException ex)
            {
                LogException(ex.InnerException, mb.GetType().Name + "." + method);
                return null;
            }
        }

        static void LogException(Exception ex, string where)
        {
            Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message + " (in " + where + ")");
        }

        internal static void Added(MonoBehaviour mb)
        {
            if (deferredAwake != null) { deferredAwake.Add(mb); return; }
            pendingStart.Add(mb);
            if (mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled) Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in Hierarchy(go.transform))
            {
                if (t != go.transform && !t.gameObject.activeSelf) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive)
                    {
                        if (!mb.awoken) Wake(mb);
                        else if (mb.enabled) Call(mb, "OnEnable");
                    }
                    else
                    {
                        if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                        coroutines.RemoveAll(c => c.owner == mb);
                    }
                }
            }
        }

        static IEnumerable<Transform> Hierarchy(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToList())
                foreach (Transform d in Hierarchy(c)) yield return d;
        }

        /// <summary>
        /// Destroy takes effect at once: components and objects are marked destroyed and drop out
        /// of GetComponent, Find and Objects straight away, and a whole object's Invokes and
        /// coroutines are dropped too, whereas Unity destroys objects only after the current Update
        /// loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            if (obj is Component comp && !(comp is Transform))
            {
                if (comp is MonoBehaviour mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                comp.destroyed = true;
                return;
            }
            GameObject go = obj is Transform tr ? tr.gameObject : (GameObject)obj;
            foreach (Transform t in Hierarchy(go.transform).ToList())
            {
                foreach (Component c in t.gameObject.components)
                {
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && t.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    c.destroyed = true;
                }
                t.gameObject.destroyed = true;
            }
            go.transform.parent = null;
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { LogException(ex, c.owner.GetType().Name + " coroutine"); more = false; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.resumeAt = y is WaitForSeconds w ? time + w.seconds : y is WaitForFixedUpdate ? -1 : 0;
        }

        static void ResumeCoroutines(bool fixedPhase)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                bool due = fixedPhase ? c.resumeAt < 0 : c.resumeAt >= 0 && c.resumeAt <= time + 1e-4f;
                if (!due || !coroutines.Contains(c) || !c.owner.gameObject.activeInHierarchy) continue;
                Advance(c);
                if (c.done) coroutines.Remove(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = time + delay, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == owner && i.method == method);
        }

        /// <summary>Sends OnMouseDown to the object whose collider is under the mouse, seen from the main camera.</summary>
        internal static void MouseDown()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                hit.collider.gameObject.SendMessage("OnMouseDown");
        }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        /// <summary>
        /// deltaTime is always the fixed 0.02 s step and realtimeSinceStartup returns the simulated
        /// time, unlike Unity, where both follow the real frame clock.
        /// </summary>
        public static float deltaTime { get { return Engine.StepSeconds; } }
        public static float realtimeSinceStartup { get { return Engine.time; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static int loadedLevel { get; internal set; } = -1;
        public static int targetFrameRate;
        public static bool runInBackground;
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Escape, Home, Space, Return, LeftShift,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static string[] joysticks = new string[0];
        static bool mouseHeld, mousePressed;
        static int touches;

        public static Vector3 mousePosition;
        public static int touchCount { get; private set; }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); axes.Clear();
            joysticks = new string[0]; mouseHeld = mousePressed = false; touches = touchCount = 0; mousePosition = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        public static string[] GetJoystickNames() { return joysticks; }
        /// <summary>
        /// Only button 0 is tracked; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

        // Setters for the host: they take effect in the next step.
        public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }
        public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetJoystickNames(params string[] names) { joysticks = names; }
        public static void Touch() { touches = 1; }
        public static void SetMouseButton(bool pressed) { mousePressed = pressed && !mouseHeld; mouseHeld = pressed; }

        internal static void BeginStep()
        {
            touchCount = touches;
            touches = 0;
            if (mousePressed) { mousePressed = false; Engine.MouseDown(); }
        }
        internal static void EndStep() { down.Clear(); up.Clear(); touchCount = 0; }
    }

    public class Collider : Component { public bool enabled = true; }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider on an active object, taken as an axis-aligned box.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // Only BoxColliders are tested, each as an axis-aligned box sized by lossyScale, so
            // rotation is ignored and there is no distance or layer limit; Unity casts against
            // every collider shape in its rotated form.
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled) continue;
                Vector3 s = go.transform.lossyScale;
                Vector3 half = new Vector3(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y), Math.Abs(box.size.z * s.z)) * 0.5f;
                Vector3 c = go.transform.position + box.center, min = c - half, max = c + half;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                float near = 0, far = float.MaxValue;
                bool miss = false;
                for (int a = 0; a < 3 && !miss; a++)
                {
                    // A ray that starts inside a box hits it at distance 0, unlike Unity, whose
                    // Raycast does not report colliders that contain the ray's origin.
                    if (Math.Abs(d[a]) < 1e-8f) { miss = o[a] < lo[a] || o[a] > hi[a]; continue; }
                    float t1 = (lo[a] - o[a]) / d[a], t2 = (hi[a] - o[a]) / d[a];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, point = ray.GetPoint(near), collider = box };
            }
            return hitInfo.collider != null;
        }
    }
}
