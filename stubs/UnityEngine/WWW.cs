// Stand-in for the Unity engine: UnityEngine.WWW and WWWForm. http(s) and file:// requests run on a
// background task that only fills the WWW object; coroutines yielding on it resume when isDone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        static readonly List<Task> s_Pending = new List<Task>();
        static readonly TimeSpan s_FrameWait = TimeSpan.FromSeconds(5);

        readonly string m_Url;
        volatile bool m_IsDone;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        AssetBundle m_AssetBundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            m_Url = url;
            Task task = Task.Run(() => Fetch(url, postData, headers));
            lock (s_Pending) s_Pending.Add(task);
        }

        // Called by the frame loop before coroutines resume: waits (a few real seconds at most) for the
        // requests in flight, so that a run over simulated frames sees the same results each time.
        internal static void WaitPending()
        {
            Task[] tasks;
            lock (s_Pending) { s_Pending.RemoveAll(t => t.IsCompleted); tasks = s_Pending.ToArray(); }
            if (tasks.Length > 0) Task.WaitAll(tasks, s_FrameWait);
        }

        async Task Fetch(string url, byte[] postData, Hashtable headers)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) m_Bytes = File.ReadAllBytes(uri.LocalPath);
                    else m_Error = "Couldn't open file " + uri.LocalPath;
                }
                else
                {
                    HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
                    if (postData != null) request.Content = new ByteArrayContent(postData);
                    if (headers != null)
                        foreach (DictionaryEntry h in headers)
                        {
                            string name = h.Key.ToString(), value = Convert.ToString(h.Value);
                            if (!request.Headers.TryAddWithoutValidation(name, value) && request.Content != null)
                            {
                                request.Content.Headers.Remove(name);
                                request.Content.Headers.TryAddWithoutValidation(name, value);
                            }
                        }
                    using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
                    {
                        m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            m_IsDone = true;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_IsDone; } }
        public string error { get { return m_IsDone ? m_Error : null; } }
        public byte[] bytes { get { return m_IsDone ? m_Bytes : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && m_IsDone && m_Error == null)
                    m_AssetBundle = AssetBundle.FromBytes(Path.GetFileNameWithoutExtension(new Uri(m_Url).AbsolutePath), m_Bytes);
                return m_AssetBundle;
            }
        }

        /// <summary>
        /// This is empty here, so the request keeps running and still fills the object; Unity's
        /// Dispose aborts a download in progress and frees its data.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.!*'()".IndexOf(c) >= 0) sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
        }
        public Hashtable headers
        {
            get { Hashtable h = new Hashtable(); h["Content-Type"] = "application/x-www-form-urlencoded"; return h; }
        }
    }
}
