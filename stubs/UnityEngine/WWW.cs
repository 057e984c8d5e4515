// Stand-in for the Unity engine (UnityEngine), written from this project's calls: WWW and WWWForm,
// real HTTP over HttpClient on a background thread. When the setting GAME_SERVER is set, every
// request goes to that base URL with the original path kept.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		internal byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_Fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public class WWW
	{
		/// <summary>
		/// Requests time out after 15 seconds in this stub, while Unity's WWW has no timeout of its
		/// own.
		/// </summary>
		static readonly HttpClient s_Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }
		WWW(string url, byte[] postData)
		{
			string target = Target(url);
			// The request runs on a thread-pool task, not the engine's loop. isDone turns true
			// only after bytes and error are written, so polling it each frame works as in Unity.
			Task.Run(() => Request(target, postData));
		}

		public bool isDone { get { return m_Done; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public string text { get { return m_Done ? Encoding.UTF8.GetString(m_Bytes) : string.Empty; } }
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

		static string Target(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			Uri u;
			if (!Uri.TryCreate(url, UriKind.Absolute, out u)) return url;
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		void Request(string target, byte[] postData)
		{
			try
			{
				HttpResponseMessage r;
				if (postData == null) r = s_Client.GetAsync(target).Result;
				else
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					r = s_Client.PostAsync(target, content).Result;
				}
				m_Bytes = r.Content.ReadAsByteArrayAsync().Result;
				if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				m_Error = inner.Message;
			}
			m_Done = true;
		}
	}
}
