// Stand-in for the Unity engine (UnityEngine.dll): Resources.Load from the Resources/ folder beside
// the program (layout files "<path>.asset" and text files), TextAsset, and WWW, which reads files
// and loopback http. Missing art (a model, texture, material, sound) loads as a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static string Root { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            var name = Path.GetFileName(path);
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            var files = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == name).ToList() : new List<string>();
            var layout = files.FirstOrDefault(f => f.EndsWith(".asset"));
            var text = files.FirstOrDefault(f => !f.EndsWith(".asset"));
            if (layout != null && type != typeof(TextAsset))
            {
                if (!loaded.TryGetValue(layout, out var asset)) loaded[layout] = asset = Prefab.Load(layout, name);
                if (type.IsInstanceOfType(asset)) return asset;
            }
            if (text != null && type.IsAssignableFrom(typeof(TextAsset)))
            {
                if (!loaded.TryGetValue(text, out var asset)) loaded[text] = asset = new TextAsset(File.ReadAllBytes(text)) { name = name };
                return asset;
            }
            if (layout != null || text != null) return null;
            // A path with no file here goes on to a blank placeholder for art types (a GameObject
            // when no type or Object is asked for), where Unity's Resources.Load gives null for a
            // path that holds nothing.
            if (type == typeof(Object)) type = typeof(GameObject);
            bool art = type.Assembly == typeof(Object).Assembly && !typeof(Component).IsAssignableFrom(type)
                && type != typeof(TextAsset) && !typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract;
            if (!art) return null;
            var key = path + "|" + type.Name;
            if (!loaded.TryGetValue(key, out var blank))
                loaded[key] = blank = type == typeof(GameObject) ? new GameObject(name, true) : (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        /// <summary>
        /// Nothing is unloaded in this stub: the operation comes back already done, while Unity
        /// frees the assets that nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    // Asset bundles are not built here: nothing loads from one.
    public class AssetBundle : Object
    {
        public Object Load(string name) { return null; }
        public Object[] LoadAll() { return new Object[0]; }
        public Object Load(string name, Type type) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    // Reads file:// urls, plain paths and http(s) on this machine (loopback) on a worker thread;
    // a coroutine that yields it resumes once it is done.
    public class WWW : IDisposable
    {
        readonly Task<byte[]> request;
        string failure;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            request = Task.Run(() => Fetch(url, postData));
        }
        /// <summary>
        /// The version and the cache are ignored, so each call fetches afresh, unlike Unity, which
        /// keeps a versioned copy and reuses it.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public string url { get; private set; }
        public bool isDone { get { return request.IsCompleted; } }
        /// <summary>
        /// Progress jumps from 0 to 1 only at completion, where Unity reports the fraction
        /// downloaded so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public ThreadPriority threadPriority { get; set; }
        public byte[] bytes { get { Wait(); return failure == null ? request.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public string error { get { Wait(); return failure; } }
        public AssetBundle assetBundle { get { return null; } }
        // Images are not decoded: a fetched image is a blank texture.
        public Texture texture { get { return error == null ? new Texture() : null; } }
        public void Dispose() { }

        void Wait()
        {
            try { request.Wait(); }
            catch (AggregateException e) { failure = failure ?? e.InnerException.Message; }
        }

        static byte[] Fetch(string url, byte[] postData)
        {
            if (url.StartsWith("file://")) return File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
            if (!url.Contains("://")) return File.ReadAllBytes(url);
            var uri = new Uri(url);
            if (!uri.IsLoopback) throw new WebException("Cannot resolve destination host: " + uri.Host);
            using (var client = new WebClient())
            {
                if (postData == null) return client.DownloadData(uri);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadData(uri, postData);
            }
        }
    }
}
