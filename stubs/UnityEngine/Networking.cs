// Stand-in for UnityEngine.Networking's UnityWebRequest for asset bundles. The stand-in has no network:
// a request ends at once with an error and gives no bundle. Written from the game's callers (AssetLoad's
// HTTP mode, which is never switched on); not Unity's code.
using System;

namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		public UnityWebRequest(string url) { this.url = url; }
		public string url { get; }
		public string error { get; private set; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			error = "Cannot connect to destination host (the stand-in has no network): " + url;
			return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true };
		}

		public void Dispose() { }
	}

	public static class UnityWebRequestAssetBundle
	{
		public static UnityWebRequest GetAssetBundle(string uri) { return new UnityWebRequest(uri); }
	}

	public static class DownloadHandlerAssetBundle
	{
		public static AssetBundle GetContent(UnityWebRequest www) { return null; }
	}
}
