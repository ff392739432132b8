// Stand-in for Unity's WWW download (Unity is not on this machine): .NET's HTTP client fetches the
// address before the constructor returns, and the texture holds what came back (empty after a
// failure, which is logged).
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class Texture : Object
	{
		public byte[] bytes = new byte[0];
	}

	public class Texture2D : Texture
	{
	}

	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public Texture2D texture = new Texture2D ();

		public WWW (string url)
		{
			try {
				texture.bytes = client.GetByteArrayAsync (url).Result;
			} catch (Exception e) {
				Debug.Log ("WWW " + url + ": " + e.GetBaseException ().Message);
			}
		}
	}
}
