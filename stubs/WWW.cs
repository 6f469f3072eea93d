// Stand-in for the engine's WWW: a plain HTTP GET, done when it is made, so a coroutine that yields it goes on
// the next frame. The environment variable WWW_PROXY (an HTTP proxy address) points it at this machine, so that
// the host named in the code reaches the stand-in ad server (stubs/adserver). A request that fails leaves text
// empty and error set, as the engine does.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient(new HttpClientHandler {
			Proxy = Environment.GetEnvironmentVariable("WWW_PROXY") is string p ? new WebProxy(p) : null,
			UseProxy = Environment.GetEnvironmentVariable("WWW_PROXY") != null }) { Timeout = TimeSpan.FromSeconds(10) };
		byte[] bytes = new byte[0];
		public string error;
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public WWW(string url)
		{
			try { bytes = client.GetByteArrayAsync(url).Result; }
			catch (Exception e) { error = (e.InnerException ?? e).Message; }
		}

		// Takes the image's size from its PNG header; the pixels are not kept.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length < 24) return;
			tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}
}
