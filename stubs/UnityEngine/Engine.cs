// Stand-in for the Unity engine (UnityEngine.dll): the frame loop that a host drives with
// Engine.Step, Time, MonoBehaviour messages sent by reflection, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Not a Unity type: the host's entry point. Each Step runs one frame: Start for new
    // behaviours, Update, Invoke calls that are due, coroutines, animations (with their events),
    // LateUpdate, end-of-frame coroutines, then due Destroy calls and a pending scene load.
    public static class Engine
    {
        sealed class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> scenes = new List<KeyValuePair<string, AsyncOperation>>();
        internal static bool quit;

        // Runs one frame of deltaTime seconds (unscaled); returns false once Application.Quit was called.
        public static bool Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            var behaviours = GameObject.Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in behaviours)
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start", null); }
            // Only Start, Update and LateUpdate run each frame; unlike Unity, FixedUpdate, OnGUI
            // and physics messages are never sent.
            foreach (var mb in behaviours)
                if (mb.started && mb.isActiveAndEnabled) Send(mb, "Update", null);
            foreach (var agent in GameObject.Live().SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
                if (agent.isActiveAndEnabled) agent.Move(Time.deltaTime);
            foreach (var inv in invokes.ToList())
            {
                if (inv.due > Time.time || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0f) inv.due += inv.repeat; else invokes.Remove(inv);
                if (!inv.owner.destroyed) Send(inv.owner, inv.method, null); else invokes.Remove(inv);
            }
            RunCoroutines(false);
            foreach (var anim in GameObject.Live().SelectMany(g => g.components.OfType<Animation>()).ToList())
                if (anim.isActiveAndEnabled && !anim.destroyed) anim.Advance(Time.deltaTime);
            foreach (var mb in behaviours)
                if (mb.started && mb.isActiveAndEnabled) Send(mb, "LateUpdate", null);
            RunCoroutines(true);
            foreach (var d in destroys.ToList())
                if (d.Value <= Time.time) { destroys.Remove(d); Object.DestroyImmediate(d.Key); }
            foreach (var scene in scenes.ToList()) { scenes.Remove(scene); LoadScene(scene.Key, scene.Value); }
            return !quit;
        }

        // Sends OnApplicationPause(paused) / OnApplicationFocus(focus) to every active behaviour.
        public static void ApplicationPause(bool paused) { SendToAll("OnApplicationPause", paused); }
        public static void ApplicationFocus(bool focus) { SendToAll("OnApplicationFocus", focus); }

        // Reports the key as released (Input.GetKeyUp) during the next frame.
        public static void KeyUp(KeyCode key) { keyUp = key; keyUpFrame = Time.frameCount + 1; }
        internal static KeyCode keyUp;
        internal static int keyUpFrame;

        internal static void SendToAll(string method, object arg)
        {
            foreach (var mb in GameObject.Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.isActiveAndEnabled) Send(mb, method, arg);
        }

        // Scenes are not written: loading one (at the end of the frame) empties the scene, unless
        // it is added to the open one, and brings the objects of its blank placeholder, if any.
        internal static AsyncOperation QueueScene(string name, bool additive)
        {
            var op = new AsyncOperation { additive = additive };
            scenes.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }
        static void LoadScene(string name, AsyncOperation op)
        {
            if (!op.additive)
            {
                Application.loadedLevelName = name;
                foreach (var go in GameObject.Live())
                    if (go.transform.parent == null && !go.keepOnLoad) Object.DestroyImmediate(go);
            }
            Prefab.OpenScene(name);
            op.isDone = true;
            SendToAll("OnLevelWasLoaded", Application.loadedLevel);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!destroys.Any(d => ReferenceEquals(d.Key, obj)))
                destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Mathf.Max(0f, delay)));
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue(type, out var byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            if (byName.TryGetValue(name, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).LastOrDefault();
            return byName[name] = m;
        }

        // Calls method by name on target, with arg when it takes one; returns whether it exists.
        internal static bool Send(object target, string method, object arg)
        {
            var m = FindMethod(target.GetType(), method);
            if (m == null) return false;
            object result = null;
            try { result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { Finish(c); return; }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                bool ready;
                if (c.wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (c.wait is WaitForSeconds) ready = Time.frameCount > c.waitFrame && Time.time >= c.waitUntil;
                else if (c.wait is Coroutine other) ready = other.done;
                else if (c.wait is WWW www) ready = www.isDone;
                else if (c.wait is AsyncOperation op) ready = op.isDone;
                else ready = Time.frameCount > c.waitFrame;
                if (ready) Advance(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) Finish(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            // realtimeSinceStartup grows only by the steps the host passes, not by the wall clock
            // as in Unity, and deltaTime is not clamped to a maximum.
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal bool additive;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the load runs at the end of the frame, where Unity
        /// reports values in between; priority has no effect here.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal float waitUntil;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Engine.Send(this, "Awake", null); }
            if (enabled && !destroyed && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable", null);
        }
        internal void Deactivate(bool stopCoroutines)
        {
            if (awoken && enabled) Engine.Send(this, "OnDisable", null);
            if (stopCoroutines) StopAllCoroutines();
        }
        internal void Teardown(bool wasActive)
        {
            if (wasActive) Deactivate(false);
            if (awoken) Engine.Send(this, "OnDestroy", null);
            StopAllCoroutines();
            CancelInvoke();
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Engine.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.method == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }
}
