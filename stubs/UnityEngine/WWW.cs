// Stand-in for the Unity engine: WWW and WWWForm. http(s) URLs on this machine (127.0.0.1,
// localhost, or a host that Host.WebHosts points at this machine) are fetched for real with
// HttpClient, file URLs are read from disk; any other host fails at once with an error, as on a
// device without network: nothing leaves this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (var f in fields)
				{
					if (sb.Length > 0)
						sb.Append('&');
					sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<Result> task;
		Result result;

		sealed class Result
		{
			public byte[] bytes = new byte[0];
			public string error;
			public Dictionary<string, string> headers = new Dictionary<string, string>();
		}

		public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null)
		{
		}

		public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDict(headers))
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			task = Fetch(url, postData, headers);
		}

		static Dictionary<string, string> ToDict(Hashtable h)
		{
			if (h == null)
				return null;
			Dictionary<string, string> d = new Dictionary<string, string>();
			foreach (DictionaryEntry e in h)
				d[e.Key.ToString()] = e.Value == null ? "" : e.Value.ToString();
			return d;
		}

		static bool IsLocalHost(string host)
		{
			return host == "127.0.0.1" || host == "localhost" || host == "[::1]" || host == "::1";
		}

		static Task<Result> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Uri uri;
			if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri))
				return Task.FromResult(new Result { error = "<url> malformed" });
			if (uri.IsFile)
				return Task.Run(() => ReadFile(uri));
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				return Task.FromResult(new Result { error = "Unsupported protocol: " + uri.Scheme });
			string local;
			if (Host.WebHosts.TryGetValue(uri.Host, out local))
				uri = new Uri(uri.Scheme + "://" + local + uri.PathAndQuery);
			if (!IsLocalHost(uri.Host))
				return Task.FromResult(new Result { error = "Couldn't resolve host '" + uri.Host + "' (no network beyond this machine)" });
			return Http(uri, postData, headers);
		}

		static Result ReadFile(Uri uri)
		{
			try
			{
				return new Result { bytes = File.ReadAllBytes(uri.LocalPath) };
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return new Result { error = "Couldn't open file " + uri.LocalPath };
			}
		}

		static async Task<Result> Http(Uri uri, byte[] postData, Dictionary<string, string> headers)
		{
			Result r = new Result();
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
				string contentType = "application/x-www-form-urlencoded";
				if (postData != null)
					req.Content = new ByteArrayContent(postData);
				if (headers != null)
					foreach (var h in headers)
					{
						if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
							contentType = h.Value;
						else
							req.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				if (req.Content != null)
					req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				using (HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false))
				{
					r.bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					foreach (var h in resp.Headers)
						r.headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					foreach (var h in resp.Content.Headers)
						r.headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					if ((int)resp.StatusCode >= 400)
						r.error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (HttpRequestException e)
			{
				r.error = e.Message;
			}
			catch (TaskCanceledException)
			{
				r.error = "Request timeout";
			}
			return r;
		}

		Result Done()
		{
			if (result == null && task.IsCompleted)
				result = task.Result;
			return result;
		}

		public string url { get; private set; }

		public bool isDone
		{
			get { return Done() != null; }
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		/// <summary>
		/// Only 0 before the download ends and 1 after; Unity's WWW reports the fraction downloaded
		/// in between.
		/// </summary>
		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

		public string error
		{
			get
			{
				Result r = Done();
				return r == null ? null : r.error;
			}
		}

		public byte[] bytes
		{
			get
			{
				Result r = Done();
				if (r == null)
				{
					Debug.LogError("WWWCached data can only be accessed once the download has finished");
					return new byte[0];
				}
				return r.bytes;
			}
		}

		public string text
		{
			get
			{
				return TextAsset.Decode(bytes);
			}
		}

		// The image's size is read; its pixels stay blank (nothing is drawn).
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				byte[] b = bytes;
				if (!t.LoadImage(b))
					t = new Texture2D(8, 8);
				return t;
			}
		}

		AssetBundle bundle;

		// The bundle the download holds (one per WWW, as in the engine).
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle is null && isDone && error == null)
					bundle = AssetBundle.FromBytes(bytes, Path.GetFileNameWithoutExtension(new Uri(url, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(url).LocalPath : url));
				return bundle;
			}
		}

		public void Dispose()
		{
		}

		public static string EscapeURL(string s)
		{
			return EscapeURL(s, Encoding.UTF8);
		}

		public static string EscapeURL(string s, Encoding e)
		{
			if (s == null)
				return null;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				char c = (char)b;
				if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '-' || c == '_' || c == '.' || c == '*')
					sb.Append(c);
				else if (c == ' ')
					sb.Append('+');
				else
					sb.Append('%').Append(((int)b).ToString("x2"));
			}
			return sb.ToString();
		}

		public static string UnEscapeURL(string s)
		{
			return s == null ? null : WebUtility.UrlDecode(s);
		}

		public static string UnEscapeURL(string s, Encoding e)
		{
			// The encoding argument is ignored and the text is always decoded as UTF-8 by
			// WebUtility.UrlDecode, whereas Unity decodes with the encoding given.
			return UnEscapeURL(s);
		}
	}
}
