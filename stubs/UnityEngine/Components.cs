// Stand-in for the Unity engine (UnityEngine.dll): components and assets that the code only
// holds (cameras, renderers, animators, sound, particles, lights, colliders, materials): there
// is no renderer or mixer, so they keep the values set on them. Art is a blank placeholder, so
// sounds and particles have no length: no sound is ever playing, and a particle system is alive
// only while it loops and has not been stopped. Animation and its
// clips are in Animation.cs.
// NavMeshAgent walks its transform straight toward its destination each frame at its speed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float aspectValue = -1f;
        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { return GameObject.Live().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return aspectValue > 0f ? aspectValue : (float)Screen.width / Screen.height; } set { aspectValue = value; } }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        // Half the view's height and width at distance z in front of the camera.
        Vector2 HalfSize(float z)
        {
            float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = transform.InverseTransformDirection(position - transform.position);
            var half = HalfSize(p.z);
            return new Vector3((p.x / half.x + 1f) * 0.5f, (p.y / half.y + 1f) * 0.5f, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var half = HalfSize(position.z);
            var p = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
            return transform.position + transform.TransformDirection(p);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            var vp = new Vector3(position.x / Screen.width, position.y / Screen.height, 1f);
            var far = ViewportToWorldPoint(vp);
            if (!orthographic) return new Ray(transform.position, far - transform.position);
            return new Ray(far - transform.forward, transform.forward);
        }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get { return mats.FirstOrDefault(); } set { mats = new[] { value }; } }
        /// <summary>
        /// Unlike Unity, where the first read of material gives this renderer its own copy of the
        /// shared material, this returns the shared material itself, so a change to it also shows
        /// through sharedMaterial; if there is none, it makes one with a null shader.
        /// </summary>
        public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material((Shader)null)); } set { sharedMaterial = value; } }
        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; }
        public float endWidth { get; set; }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public float startWidth { get; private set; }
        public float endWidth { get; private set; }
        public void SetVertexCount(int count) { Array.Resize(ref points, count); }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
        public bool loop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        // A looping system stays alive until stopped or its loop is turned off; any other ends at once.
        private bool stopped;
        public bool isPlaying { get { return loop && !stopped; } }
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }
        public void Play() { stopped = false; }
        public void Play(bool withChildren) { stopped = false; }
        public void Stop() { stopped = true; }
        public void Stop(bool withChildren) { stopped = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
    }
    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
    }
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void Pause() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Triggers are only collected, because there is no state machine: none is ever used or
        /// reset, unlike Unity, where a transition clears the trigger it uses, and speed drives
        /// nothing here.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }
    public class Shader : Object
    {
        public bool isSupported { get { return false; } }
        // No shaders are built: a named shader is a blank placeholder.
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; values = new Dictionary<string, object>(source.values); }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { values[name] = value; }
        // A colour property set as a vector reads back as a colour.
        public Color GetColor(string name) { return !values.TryGetValue(name, out var v) ? default(Color) : v is Vector4 w ? new Color(w.x, w.y, w.z, w.w) : (Color)v; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInt(string name, int value) { values[name] = (float)value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out var v) ? (float)v : 0f; }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
    }
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public class RenderTexture : Texture
    {
        /// <summary>
        /// Each call makes a new texture and ignores depthBuffer, where Unity reuses textures from
        /// a pool; Release frees nothing here.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture { width = width, height = height }; }
        public void Release() { }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool moving;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public bool updateRotation { get; set; } = true;
        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
        /// <summary>
        /// This always accepts the target and returns true without checking for a path, unlike
        /// Unity, which returns false when the request fails.
        /// </summary>
        public bool SetDestination(Vector3 target) { this.target = target; moving = true; return true; }
        public void Stop() { moving = false; }
        public void Resume() { moving = true; }
        public void ResetPath() { moving = false; }

        internal void Move(float deltaTime)
        {
            if (!moving) return;
            var pos = transform.position;
            var to = target - pos;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0f) { moving = false; return; }
            // Each frame the agent moves at most speed * deltaTime and never into the stopping
            // distance: with speed 3.5, deltaTime 0.1 and 10 units left beyond that distance, it
            // steps 0.35. Unlike Unity, there is no acceleration, and the rotation is left alone
            // even when updateRotation is set.
            transform.position = Vector3.MoveTowards(pos, target, Math.Min(left, speed * deltaTime));
        }
    }
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }
    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }
    // The whole ground is walkable and open: paths are straight lines and nothing blocks a ray.
    public static class NavMesh
    {
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, hit = true };
            return true;
        }
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(sourcePosition, targetPosition) };
            return false;
        }
        /// <summary>
        /// Only the name Default gives 0 and every other name gives -1, whatever areas the project
        /// defines, whereas Unity looks the name up in its navigation settings.
        /// </summary>
        public static int GetNavMeshLayerFromName(string layerName) { return layerName == "Default" ? 0 : -1; }
    }
}
