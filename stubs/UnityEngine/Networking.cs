// Stand-in for Unity: UnityEngine.Networking. There is no network for assets: every request is done at
// once, with an error and no content.
using System;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		public string url { get; private set; }
		public DownloadHandler downloadHandler { get; private set; }
		public bool isDone { get { return true; } }
		public string error { get { return "Cannot resolve destination host"; } }

		public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
		{
			return new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerAssetBundle() };
		}

		public AsyncOperation SendWebRequest() { return new AsyncOperation(); }

		public void Dispose() { }
	}

	public class DownloadHandler
	{
	}

	public class DownloadHandlerAssetBundle : DownloadHandler
	{
		public static AssetBundle GetContent(UnityWebRequest www) { return null; }
	}
}
