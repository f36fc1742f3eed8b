// Stand-in for the Unity engine: WWW, UnityWebRequest and AssetBundle. Requests are real HTTP, sent in the background;
// with the setting WEB_STANDIN every request goes to {WEB_STANDIN}/{host}{path}?{query}. Each frame step first waits
// (up to 15 s) for the requests in flight, so an answer is there on the next frame, never in the frame of its request.
// A bundle is a prefab file in the plain form; its one asset is that prefab, named by its first line `# name`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        static readonly HttpClient client = new() { Timeout = TimeSpan.FromSeconds(15) };
        static readonly List<Task> inFlight = new();

        internal static Task<HttpResponseMessage> Send(string url, HttpContent body = null)
        {
            var web = Environment.GetEnvironmentVariable("WEB_STANDIN");
            var u = new Uri(url);
            if (!string.IsNullOrEmpty(web)) u = new Uri(web.TrimEnd('/') + "/" + u.Host + u.AbsolutePath + u.Query);
            return body == null ? client.GetAsync(u) : client.PostAsync(u, body);
        }

        internal static Task Track(Task task)
        {
            lock (inFlight) inFlight.Add(task);
            return task;
        }

        internal static void Settle()
        {
            Task[] all;
            lock (inFlight) { all = inFlight.ToArray(); inFlight.Clear(); }
            if (all.Length > 0) Task.WaitAny(Task.WhenAll(all), Task.Delay(15000));
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new();
        public void AddField(string fieldName, int i) => fields.Add(new(fieldName, i.ToString()));
    }

    public class WWW : CustomYieldInstruction
    {
        readonly string url;
        readonly Task task;
        readonly int frame = Time.frameCount;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Http.Track(Load(form == null ? null : new FormUrlEncodedContent(form.fields)));
        }

        async Task Load(HttpContent body)
        {
            try
            {
                using var r = await Http.Send(url, body);
                bytes = await r.Content.ReadAsByteArrayAsync();
                if (!r.IsSuccessStatusCode) error = $"{(int)r.StatusCode} {r.ReasonPhrase}";
            }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone => task.IsCompleted && Time.frameCount > frame;
        /// <summary>
        /// Progress jumps from 0 to 1 when isDone turns true, whereas Unity's WWW reports the
        /// fraction of the download in between.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public override bool keepWaiting => !isDone;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = Array.Empty<byte>();
        public string text => Encoding.UTF8.GetString(bytes);
        public AssetBundle assetBundle => isDone && error == null ? AssetBundle.Parse(text) : null;
    }

    public class AssetBundle : Object
    {
        GameObject prefab;

        internal static AssetBundle Parse(string text)
        {
            var lines = text.Split('\n').Select(l => l.Trim()).ToArray();
            var name = lines[0][2..];
            return new AssetBundle { _name = name, prefab = Resources.Prefab(lines, name) };
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) =>
            new(File.Exists(path) ? Parse(File.ReadAllText(path)) : null);

        public AssetBundleRequest LoadAllAssetsAsync<T>() => new(prefab is T ? prefab : null);

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) prefab.destroyed = true;
            destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) => assetBundle = bundle;
        public AssetBundle assetBundle { get; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) => this.asset = asset;
        public Object asset { get; }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string url;
        Task task;
        HttpResponseMessage response;

        UnityWebRequest(string url) => this.url = url;
        public static UnityWebRequest Get(string uri) => new(uri);

        public AsyncOperation Send()
        {
            task ??= Http.Track(Run());
            return new Pending(task, Time.frameCount);
        }

        async Task Run()
        {
            try { response = await Http.Send(url); }
            catch (Exception) { isNetworkError = true; }
        }

        /// <summary>
        /// Dispose does nothing here, whereas Unity's releases the request's native resources.
        /// </summary>
        public void Dispose() { }

        public bool isNetworkError { get; private set; }
        public bool isHttpError => response != null && !response.IsSuccessStatusCode;

        public string GetResponseHeader(string name) =>
            response == null ? null
            : response.Headers.Concat(response.Content.Headers).FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault();

        sealed class Pending(Task task, int frame) : AsyncOperation
        {
            public override bool isDone => task.IsCompleted && Time.frameCount > frame;
        }
    }
}
