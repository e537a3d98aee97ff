// Stand-in for the Unity engine: UnityEngine.WWW, an HTTP GET (or POST, given data) done for real
// through HttpClient. A coroutine that yields it resumes once it is done. The texture holds the image's
// size when the data is a PNG (no pixels are decoded), else Unity's 8x8 placeholder.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly Task mTask;
		byte[] mBytes = new byte[0];
		string mError;

		public WWW(string url)
		{
			this.url = url;
			mTask = Fetch(url, null);
		}

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			mTask = Fetch(url, postData);
		}

		async Task Fetch(string inUrl, byte[] inPost)
		{
			try
			{
				ByteArrayContent body = inPost == null ? null : new ByteArrayContent(inPost);
				body?.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				using (HttpResponseMessage response = await (body == null ? sClient.GetAsync(inUrl) : sClient.PostAsync(inUrl, body)).ConfigureAwait(false))
				{
					mBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
					{
						mError = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				mError = e.Message;
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return mTask.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error { get { return isDone ? mError : null; } }
		public byte[] bytes { get { return isDone ? mBytes : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
			}
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		public void Dispose() { }
	}
}
