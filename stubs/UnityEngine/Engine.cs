// Stands in for the Unity engine (UnityEngine): the player loop, script messages, coroutines and Time.
// Engine is not Unity API: the host (and the tests) build the scene and call Engine.Tick once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_watchers = new List<MonoBehaviour>();
        internal static readonly List<Collider> s_colliders = new List<Collider>();
        internal static readonly List<Rigidbody> s_bodies = new List<Rigidbody>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<GameObject> s_visible = new HashSet<GameObject>();

        /// <summary>Every live GameObject, in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { foreach (GameObject l_go in s_objects.ToArray()) if (!l_go._destroyed) yield return l_go; }
        }

        #region The player loop
        /// <summary>
        /// One frame: time, Start for new scripts, physics, Update, coroutines, OnBecameVisible /
        /// OnBecameInvisible, end-of-frame coroutines, then the destroys that are due.
        /// </summary>
        public static void Tick(float p_deltaTime)
        {
            Time.Advance(p_deltaTime);
            Input.NextFrame();
            for (int l_pass = 0, l_started = 1; l_started > 0 && l_pass < 10; l_pass++)
            {
                l_started = 0;
                foreach (MonoBehaviour l_mb in s_behaviours.ToArray())
                {
                    if (l_mb._destroyed || !l_mb._onEnabled || l_mb._started) continue;
                    l_mb._started = true;
                    l_started++;
                    Send(l_mb, "Start", null);
                }
            }
            if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
            CallAll("Update");
            RunCoroutines(false);
            Visibility();
            RunCoroutines(true);
            DestroyDue();
        }

        static void CallAll(string p_message)
        {
            foreach (MonoBehaviour l_mb in s_behaviours.ToArray())
                if (!l_mb._destroyed && l_mb._onEnabled && l_mb._started) Send(l_mb, p_message, null);
        }

        /// <summary>Drops every object (OnDisable / OnDestroy as a scene unload), coroutine, time and input state.</summary>
        public static void Reset()
        {
            foreach (GameObject l_go in s_objects.ToArray())
                if (!l_go._destroyed && l_go.transform._parent == null) DestroyNow(l_go);
            s_objects.Clear();
            s_behaviours.Clear();
            s_watchers.Clear();
            s_colliders.Clear();
            s_bodies.Clear();
            s_coroutines.Clear();
            s_destroys.Clear();
            s_visible.Clear();
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            Resources.Reset();
        }

        /// <summary>OnApplicationQuit to every active script, then PlayerPrefs are saved, as Unity does on quitting.</summary>
        public static void Quit()
        {
            // Unity goes on to tear the scene down after OnApplicationQuit, with OnDisable and
            // OnDestroy on each script. Here only OnApplicationQuit is sent, and every object
            // stays live until Reset.
            ToActive("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        /// <summary>OnApplicationPause(p_paused) to every active script.</summary>
        public static void Pause(bool p_paused) { ToActive("OnApplicationPause", p_paused); }

        static void ToActive(string p_message, object p_value)
        {
            foreach (MonoBehaviour l_mb in s_behaviours.ToArray())
                if (!l_mb._destroyed && l_mb._awoken && l_mb.gameObject.activeInHierarchy) Send(l_mb, p_message, p_value);
        }
        #endregion

        #region Objects and lifecycle
        internal static void Register(GameObject p_go) { s_objects.Add(p_go); }
        internal static void Register(Component p_component)
        {
            MonoBehaviour l_mb = p_component as MonoBehaviour;
            if (l_mb != null)
            {
                s_behaviours.Add(l_mb);
                if (Lookup(l_mb.GetType(), "OnBecameVisible", false) != null || Lookup(l_mb.GetType(), "OnBecameInvisible", false) != null) s_watchers.Add(l_mb);
            }
            else if (p_component is Collider) s_colliders.Add((Collider)p_component);
            else if (p_component is Rigidbody) s_bodies.Add((Rigidbody)p_component);
        }

        /// <summary>Every script under p_go catches up with its activity: Awake once, then OnEnable / OnDisable.</summary>
        internal static void Activation(GameObject p_go)
        {
            foreach (MonoBehaviour l_mb in p_go.GetComponentsInChildren<MonoBehaviour>(true)) Refresh(l_mb);
        }

        internal static void Refresh(MonoBehaviour p_mb)
        {
            if (p_mb._destroyed) return;
            bool l_active = p_mb.gameObject.activeInHierarchy;
            if (l_active && !p_mb._awoken)
            {
                p_mb._awoken = true;
                Send(p_mb, "Awake", null);
                if (p_mb._destroyed) return;
                l_active = p_mb.gameObject.activeInHierarchy;
            }
            bool l_live = l_active && p_mb._enabled;
            if (l_live != p_mb._onEnabled)
            {
                p_mb._onEnabled = l_live;
                Send(p_mb, l_live ? "OnEnable" : "OnDisable", null);
            }
            if (!l_active) StopCoroutines(p_mb);
        }

        internal static void QueueDestroy(Object p_object, float p_time) { s_destroys.Add(new KeyValuePair<Object, float>(p_object, p_time)); }

        static void DestroyDue()
        {
            List<Object> l_due = s_destroys.FindAll(p => p.Value <= Time.time).ConvertAll(p => p.Key);
            s_destroys.RemoveAll(p => p.Value <= Time.time);
            foreach (Object l_object in l_due) DestroyNow(l_object);
            s_objects.RemoveAll(o => o._destroyed);
            s_behaviours.RemoveAll(o => o._destroyed);
            s_watchers.RemoveAll(o => o._destroyed);
            s_colliders.RemoveAll(o => o._destroyed);
            s_bodies.RemoveAll(o => o._destroyed);
        }

        /// <summary>OnDisable, then OnDestroy for scripts that woke; the object leaves its parent and equals null.</summary>
        internal static void DestroyNow(Object p_object)
        {
            if (p_object._destroyed) return;
            if (p_object is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
            GameObject l_go = p_object as GameObject;
            MonoBehaviour[] l_scripts = l_go != null ? l_go.GetComponentsInChildren<MonoBehaviour>(true)
                : p_object is MonoBehaviour ? new[] { (MonoBehaviour)p_object } : new MonoBehaviour[0];
            foreach (MonoBehaviour l_mb in l_scripts)
                if (l_mb._onEnabled) { l_mb._onEnabled = false; Send(l_mb, "OnDisable", null); }
            foreach (MonoBehaviour l_mb in l_scripts)
            {
                if (l_mb._awoken && !l_mb._destroyed) Send(l_mb, "OnDestroy", null);
                StopCoroutines(l_mb);
            }
            if (p_object._destroyed) return;
            if (l_go == null)
            {
                if (p_object is Component) ((Component)p_object).gameObject._components.Remove((Component)p_object);
                p_object._destroyed = true;
                return;
            }
            Transform l_t = l_go.transform;
            if (l_t._parent != null) { l_t._parent._children.Remove(l_t); l_t._parent = null; }
            foreach (Transform l_each in l_go.GetComponentsInChildren<Transform>(true))
            {
                l_each.gameObject._destroyed = true;
                foreach (Component l_c in l_each.gameObject._components) l_c._destroyed = true;
            }
        }
        #endregion

        #region Messages: found by name on the script's class or its bases, public or not
        sealed class Message { public MethodInfo method; public int parameters; }
        static readonly Dictionary<(Type, string, bool), Message> s_messages = new Dictionary<(Type, string, bool), Message>();

        static Message Lookup(Type p_type, string p_name, bool p_withValue)
        {
            (Type, string, bool) l_key = (p_type, p_name, p_withValue);
            Message l_found;
            if (s_messages.TryGetValue(l_key, out l_found)) return l_found;
            for (Type l_t = p_type; l_t != null && l_t != typeof(MonoBehaviour) && l_found == null; l_t = l_t.BaseType)
            {
                MethodInfo l_best = null;
                foreach (MethodInfo l_m in l_t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int l_n = l_m.Name == p_name ? l_m.GetParameters().Length : 9;
                    if (l_n <= 1 && (l_best == null || (l_n == 1) == p_withValue)) l_best = l_m;
                }
                if (l_best != null) l_found = new Message { method = l_best, parameters = l_best.GetParameters().Length };
            }
            return s_messages[l_key] = l_found;
        }

        /// <summary>Calls the message on the script if it has it; an exception is logged and play goes on.</summary>
        internal static bool Send(MonoBehaviour p_mb, string p_name, object p_value)
        {
            Message l_m = Lookup(p_mb.GetType(), p_name, p_value != null);
            if (l_m == null) return false;
            try
            {
                IEnumerator l_routine = l_m.method.Invoke(p_mb, l_m.parameters == 1 ? new[] { p_value } : null) as IEnumerator;
                if (l_routine != null) StartCoroutine(p_mb, l_routine);
            }
            catch (TargetInvocationException l_e) { Debug.LogException(l_e.InnerException); }
            catch (ArgumentException l_e) { Debug.LogException(l_e); }
            return true;
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour p_mb, IEnumerator p_routine)
        {
            if (p_routine == null) throw new NullReferenceException("routine is null");
            if (!p_mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + p_mb.name + "' is inactive!");
                return null;
            }
            Coroutine l_co = new Coroutine { _owner = p_mb, _routine = p_routine };
            s_coroutines.Add(l_co);
            Step(l_co);
            return l_co;
        }

        internal static void StopCoroutines(MonoBehaviour p_mb)
        {
            foreach (Coroutine l_co in s_coroutines)
                if (l_co._owner == (object)p_mb && !l_co._done)
                    for (Coroutine l_c = l_co; l_c != null; l_c = l_c._nested) l_c._done = true;
        }

        static void Step(Coroutine p_co)
        {
            bool l_more;
            try { l_more = p_co._routine.MoveNext(); }
            catch (Exception l_e) { Debug.LogException(l_e); l_more = false; }
            if (!l_more || p_co._done) { p_co._done = true; return; }
            object l_wait = p_co._routine.Current;
            if (l_wait is IEnumerator) l_wait = p_co._nested = StartCoroutine(p_co._owner, (IEnumerator)l_wait);
            if (l_wait is WaitForSeconds) p_co._resumeAt = Time.time + ((WaitForSeconds)l_wait)._seconds;
            p_co._wait = l_wait;
            p_co._frame = Time.frameCount;
        }

        static bool Ready(Coroutine p_co, bool p_endOfFrame)
        {
            object l_wait = p_co._wait;
            if (l_wait is WaitForEndOfFrame) return p_endOfFrame;
            if (p_endOfFrame) return false;
            if (l_wait is Coroutine) return ((Coroutine)l_wait)._done;
            if (p_co._frame >= Time.frameCount) return false;
            if (l_wait is WaitForSeconds) return Time.time >= p_co._resumeAt;
            if (l_wait is AsyncOperation) return ((AsyncOperation)l_wait).isDone;
            return true;
        }

        static void RunCoroutines(bool p_endOfFrame)
        {
            for (bool l_again = true; l_again; )
            {
                l_again = false;
                foreach (Coroutine l_co in s_coroutines.ToArray())
                {
                    if (l_co._done) continue;
                    if (l_co._owner._destroyed || !l_co._owner.gameObject.activeInHierarchy) { l_co._done = true; continue; }
                    if (!Ready(l_co, p_endOfFrame)) continue;
                    Step(l_co);
                    l_again |= l_co._done && !p_endOfFrame;
                }
                s_coroutines.RemoveAll(c => c._done);
            }
        }
        #endregion

        /// <summary>OnBecameVisible / OnBecameInvisible to an active object's scripts when its position enters or leaves Camera.main's view.</summary>
        static void Visibility()
        {
            HashSet<GameObject> l_seen = new HashSet<GameObject>();
            foreach (MonoBehaviour l_mb in s_watchers.ToArray())
            {
                GameObject l_go = l_mb.gameObject;
                if (l_mb._destroyed || !l_mb._awoken || !l_go.activeInHierarchy || !l_seen.Add(l_go)) continue;
                // Unity sends these messages when a Renderer on the object becomes visible or
                // invisible to any camera, judged by the renderer's bounds. This checks only the
                // object's pivot position, its x and y in Camera.main's viewport, so an object
                // needs no Renderer here. An object that is half on screen counts as unseen while
                // its pivot lies outside the view.
                Vector3 l_view = Camera.main.WorldToViewportPoint(l_go.transform.position);
                bool l_visible = l_view.x >= 0 && l_view.x <= 1 && l_view.y >= 0 && l_view.y <= 1;
                if (l_visible == s_visible.Contains(l_go)) continue;
                if (l_visible) s_visible.Add(l_go); else s_visible.Remove(l_go);
                l_go.SendMessage(l_visible ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
            }
            s_visible.IntersectWith(l_seen);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal object _wait;
        internal int _frame;
        internal float _resumeAt;
        internal bool _done;
        internal Coroutine _nested;
    }

    /// <summary>Resumes the coroutine after that many seconds of game (scaled) time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        static float s_timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>Play time in seconds, advanced by the frames the host runs.</summary>
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }

        static Time() { fixedDeltaTime = 0.02f; }

        internal static void Advance(float p_unscaled)
        {
            frameCount++;
            unscaledDeltaTime = p_unscaled;
            deltaTime = p_unscaled * s_timeScale;
            smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime * 0.8f + deltaTime * 0.2f;
            time += deltaTime;
            unscaledTime += p_unscaled;
            realtimeSinceStartup += p_unscaled;
        }

        // frameCount goes on, as over a scene load in Unity, where the scripts' statics outlive the scene too.
        internal static void Reset()
        {
            // In Unity, time, unscaledTime and realtimeSinceStartup keep counting across a scene
            // load, and timeScale keeps its value. Here a reset sets those times to 0 and
            // timeScale to 1. As a result, a WaitForSeconds or a stored Time.time from before the
            // reset compares against a clock that has started again.
            deltaTime = unscaledDeltaTime = smoothDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
            s_timeScale = 1f;
        }
    }
}
