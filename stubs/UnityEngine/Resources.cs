// Stand-in for Unity: Resources, TextAsset and AssetBundle. A TextAsset is read from a file under
// EngineHost.ResourcesRoot (path as asked, or without its extension); a GameObject is the prefab the host
// registered, or null; any other asset type is a blank placeholder. Nothing is ever in a bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<(string, Type), Object> sCache = new Dictionary<(string, Type), Object>();

		internal static void Reset() { sCache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			GameObject prefab = EngineHost.PrefabAsset(path);
			if (prefab != null)
			{
				if (type.IsInstanceOfType(prefab)) return prefab;
				return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object asset;
			if (sCache.TryGetValue((path, type), out asset) && asset != null) return asset;
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindFile(path);
				if (file == null) return null;
				asset = new TextAsset(File.ReadAllBytes(file));
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			asset.name = Path.GetFileNameWithoutExtension(path);
			sCache[(path, type)] = asset;
			return asset;
		}

		// The file as named, else one whose name (with or without extension) matches, ignoring case.
		static string FindFile(string path)
		{
			string full = Path.Combine(EngineHost.ResourcesRoot, path);
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir))
				if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
					return f;
			return null;
		}
	}

	public class TextAsset : Object
	{
		byte[] mBytes = new byte[0];

		public TextAsset() { }

		public TextAsset(string text) { mBytes = Encoding.UTF8.GetBytes(text); }

		internal TextAsset(byte[] bytes) { mBytes = bytes; }

		public byte[] bytes { get { return mBytes; } }

		// UTF-8, a byte-order mark dropped.
		public string text
		{
			get { using (StreamReader r = new StreamReader(new MemoryStream(mBytes), Encoding.UTF8, true)) return r.ReadToEnd(); }
		}

		public override string ToString() { return text; }
	}

	public class AssetBundle : Object
	{
		public T LoadAsset<T>(string name) where T : Object { return null; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
