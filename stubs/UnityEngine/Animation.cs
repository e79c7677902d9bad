// Stand-in for the Unity engine (UnityEngine.dll): legacy Animation with its clips. A clip has a
// length and events (a function name, a time and an optional parameter); it comes from the
// model's layout (README "Engine stand-in"). Play and CrossFade start a clip's state; each frame
// the engine advances the playing states by their speed and wrap mode, fades their weights, and
// as a state's time passes an event, sends the event's function to the behaviours on the
// Animation's GameObject, as SendMessage does. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length { get; internal set; }

        // Layout form: "<name> <length> <function>@<time>[(<parameter>)] ...", times in seconds.
        internal static AnimationClip Parse(string text)
        {
            var inv = CultureInfo.InvariantCulture;
            var parts = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var clip = new AnimationClip { name = parts[0], length = float.Parse(parts[1], inv) };
            foreach (var item in parts.Skip(2))
            {
                int at = item.IndexOf('@'), open = item.IndexOf('(');
                var e = new AnimationEvent { functionName = item.Substring(0, at) };
                e.time = float.Parse(open < 0 ? item.Substring(at + 1) : item.Substring(at + 1, open - at - 1), inv);
                if (open >= 0) e.parameter = item.Substring(open + 1).TrimEnd(')');
                clip.events.Add(e);
            }
            clip.events.Sort((a, b) => a.time.CompareTo(b.time));
            return clip;
        }
    }

    // An event of a clip; the receiver's parameter type picks its int, float or string value.
    sealed class AnimationEvent
    {
        public string functionName;
        public float time;
        public string parameter;

        public object Argument(Type type)
        {
            var inv = CultureInfo.InvariantCulture;
            if (type == typeof(int)) return parameter == null ? 0 : int.Parse(parameter, inv);
            if (type == typeof(float)) return parameter == null ? 0f : float.Parse(parameter, inv);
            if (type == typeof(string)) return parameter ?? "";
            return null;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        // The clips are the prefab's (Instantiate copies the list); a state is made per clip name
        // when first asked for.
        List<AnimationClip> clipList = new List<AnimationClip>();
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        // Layout member: "clips = <clip>; <clip> ..." (AnimationClip.Parse).
        internal AnimationClip[] clips
        {
            get { return clipList.ToArray(); }
            set { clipList = value.ToList(); states.Clear(); }
        }

        public AnimationClip GetClip(string name) { return State(name)?.clip; }
        public void RemoveClip(AnimationClip clip)
        {
            clipList.Remove(clip);
            foreach (var s in states.Values.Where(s => s.clip == clip).ToList()) states.Remove(s.name);
        }
        public AnimationState this[string name] { get { return State(name); } }

        AnimationState State(string name)
        {
            if (name == null) return null;
            if (!states.TryGetValue(name, out var s))
            {
                var c = clipList.FirstOrDefault(x => x.name == name);
                if (c == null) return null;
                states[name] = s = new AnimationState(this, c);
            }
            return s;
        }
        List<AnimationState> States() { return clipList.Select(c => State(c.name)).Where(s => s != null).ToList(); }

        public bool isPlaying { get { return States().Any(s => s.playing); } }
        public bool IsPlaying(string name) { var s = State(name); return s != null && s.playing; }

        public bool Play() { return clip != null && Play(clip.name); }
        // Stops the other states and plays this one at full weight from where its time stands.
        public bool Play(string animation)
        {
            var target = State(animation);
            if (target == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var s in States()) if (s != target) s.Stop();
            target.Begin();
            target.FadeTo(1f, 0f);
            return true;
        }
        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
        // Fades this state in and the others out over fadeLength; a state faded out stops.
        public void CrossFade(string animation, float fadeLength)
        {
            var target = State(animation);
            if (target == null || fadeLength <= 0f) { Play(animation); return; }
            foreach (var s in States()) if (s != target && s.playing) s.FadeTo(0f, fadeLength);
            target.Begin();
            target.FadeTo(1f, fadeLength);
        }
        public void Rewind() { foreach (var s in States()) s.time = 0f; }
        public void Rewind(string name) { var s = State(name); if (s != null) s.time = 0f; }
        public void Stop() { foreach (var s in States()) s.Stop(); }
        public void Stop(string name) { State(name)?.Stop(); }
        public IEnumerator GetEnumerator() { return States().GetEnumerator(); }

        bool autoPlayed;

        // The first frame it is active, it plays its default clip (one of its clips) when
        // playAutomatically is set, as at startup in the engine.
        internal void Advance(float deltaTime)
        {
            if (!autoPlayed)
            {
                autoPlayed = true;
                if (playAutomatically && clip != null) Play(clip.name);
            }
            foreach (var s in States())
                if (s.playing && isActiveAndEnabled) s.Advance(deltaTime);
        }

        // Calls the event's function on every behaviour of this GameObject that has it.
        internal void Fire(AnimationEvent e, AnimationState state)
        {
            bool received = false;
            foreach (var mb in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                var m = Engine.FindMethod(mb.GetType(), e.functionName);
                if (m == null || mb.destroyed) continue;
                var p = m.GetParameters();
                received |= Engine.Send(mb, e.functionName, p.Length == 0 ? null : e.Argument(p[0].ParameterType));
            }
            if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + state.name + "' has no receiver!");
        }
    }

    public class AnimationState
    {
        readonly Animation owner;
        internal readonly AnimationClip clip;
        internal bool playing;
        float timeValue, fadeTarget, fadeSpeed;
        bool fromTime;      // events at the current time are still due
        int version;        // changes when the state is started, stopped or its time set

        internal AnimationState(Animation owner, AnimationClip clip)
        {
            this.owner = owner;
            this.clip = clip;
            name = clip.name;
        }

        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public float time { get { return timeValue; } set { timeValue = value; fromTime = true; version++; } }
        public float length { get { return clip.length; } }
        public WrapMode wrapMode { get; set; }

        internal void Begin()
        {
            if (playing) return;
            playing = true;
            fromTime = true;
            version++;
        }
        internal void FadeTo(float target, float fadeLength)
        {
            fadeTarget = target;
            fadeSpeed = fadeLength > 0f ? 1f / fadeLength : 0f;
            if (fadeLength <= 0f) weight = target;
        }
        internal void Stop()
        {
            playing = false;
            weight = 0f;
            fadeSpeed = 0f;
            time = 0f;
        }

        internal void Advance(float deltaTime)
        {
            if (fadeSpeed > 0f)
            {
                weight = Mathf.MoveTowards(weight, fadeTarget, fadeSpeed * deltaTime);
                if (weight == fadeTarget) fadeSpeed = 0f;
                if (weight == 0f && fadeTarget == 0f) { Stop(); return; }
            }
            var mode = wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode;
            float from = timeValue, to = from + deltaTime * speed, len = length;
            bool inclusive = fromTime;
            fromTime = false;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
            {
                if (len <= 0f) { FireBetween(0f, 0f, inclusive); return; }
                while (true)
                {
                    if (!FireBetween(from, Mathf.Min(to, len), inclusive)) return;
                    if (to < len) break;
                    to -= len;
                    from = 0f;
                    inclusive = true;
                }
                timeValue = to;
                return;
            }
            if (!FireBetween(from, Mathf.Min(to, len), inclusive)) return;
            if (to >= len && mode != WrapMode.ClampForever) Stop();
            else timeValue = to;
        }

        // Sends the events from the time from (or just after it) up to the time to; false when a
        // receiver started, stopped or moved this state meanwhile.
        bool FireBetween(float from, float to, bool inclusive)
        {
            int v = version;
            foreach (var e in clip.events.ToList())
            {
                if (e.time > to || e.time < from || e.time == from && !inclusive) continue;
                owner.Fire(e, this);
                if (v != version || !playing || owner.destroyed) return false;
            }
            return true;
        }
    }
}
