// Plain stand-in for Unity's WWW download: file:// URLs are read from disk, http(s):// fetched with HttpClient.
// The download is done when the constructor returns, so a coroutine that yields it resumes on the next frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		public string url, error, text = "";
		public int bytesDownloaded;
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			try
			{
				var uri = new Uri(url);
				if (uri.IsFile)
					bytes = File.ReadAllBytes(uri.LocalPath);
				else
				{
					using var client = new HttpClient();
					var response = client.GetAsync(uri).GetAwaiter().GetResult();
					response.EnsureSuccessStatusCode();
					bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			text = Encoding.UTF8.GetString(bytes);
			bytesDownloaded = bytes.Length;
		}

		public override bool keepWaiting => false;

		/// <summary>Sized from the PNG header (width and height at bytes 16 and 20, big-endian).</summary>
		public Texture2D texture => bytes.Length < 24 ? new Texture2D(0, 0) : new Texture2D(BigEndian(16), BigEndian(20));

		int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];

		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.width = texture.width;
			tex.height = texture.height;
		}
	}
}
