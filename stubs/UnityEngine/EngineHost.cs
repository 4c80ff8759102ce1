// Stand-in for Unity: the engine's own side, which the host drives. It keeps the scene and prefab table the
// host registers, runs the frame (Start, Update, coroutines, Invoke timers, LateUpdate, then the Destroy
// queue), the object lifecycle (Awake/OnEnable/OnDisable/OnDestroy), Instantiate, and fills a built
// component's unset serialized references with blank objects (but those the table says the scene leaves unset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeat;
		}

		internal static List<GameObject> sObjects = new List<GameObject>();        // live objects, creation order
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> sCoroutines = new List<Coroutine>();
		internal static List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static List<string> sSceneNames = new List<string>();
		static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> sPrefabs = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, string> sPrefabKeys = new Dictionary<string, string>(); // path without extension -> registered path
		static Dictionary<string, GameObject> sPrefabAssets = new Dictionary<string, GameObject>();
		static Dictionary<(Type, string), int> sArrayLengths = new Dictionary<(Type, string), int>();
		static HashSet<(Type, string)> sNullReferences = new HashSet<(Type, string)>();
		static HashSet<Type> sDefaultReferences = new HashSet<Type>();
		static List<List<Component>> sBuilds = new List<List<Component>>();   // components made in each open build
		static List<bool> sBuildAsset = new List<bool>();
		static Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
		static string sPendingScene;
		const int FILL_DEPTH = 4;

		// Folder that Resources.Load reads files from.
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		// Set by Application.Quit; the host ends its loop.
		public static bool QuitRequested;
		// URLs given to Application.OpenURL, in order.
		public static readonly List<string> OpenedURLs = new List<string>();
		// Exceptions thrown by the game's callbacks (logged, the frame goes on, as in Unity).
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static string ActiveScene { get; private set; } = "";
		public static int ActiveSceneIndex { get; private set; } = -1;
		public static int Frame { get { return Time.frameCount; } }

#pragma warning disable CA2255   // code page 949 must be there before the game's first GetEncoding
		[ModuleInitializer]
		internal static void RegisterCodePages() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }
#pragma warning restore CA2255

		// ---- the host's table -------------------------------------------------------------------------

		// The build action creates the scene's root objects; the build index is the registration order.
		public static void RegisterScene(string name, Action build)
		{
			if (!sScenes.ContainsKey(name)) sSceneNames.Add(name);
			sScenes[name] = build;
		}

		// Path as given to Resources.Load, e.g. "uiprefab/TITLEPanel.prefab"; also found without the extension.
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			sPrefabs[path] = build;
			sPrefabKeys[StripExtension(path)] = path;
			sPrefabAssets.Remove(path);
		}

		// Length of the array field `field` of `owner` (or a subclass) when the filler makes it; default 0.
		public static void SetArrayLength(Type owner, string field, int length) { sArrayLengths[(owner, field)] = length; }

		// A reference the scene leaves unset: the filler keeps it null, as Unity does.
		public static void SetNullReference(Type owner, string field) { sNullReferences.Add((owner, field)); }

		// A script whose asset carries default references: a copy that code adds gets them (blanks) too.
		public static void SetDefaultReferences(Type script) { sDefaultReferences.Add(script); }

		public static void SetPlayerPrefsFile(string path) { PlayerPrefs.UseFile(path); }

		// Holds the key down (GetKey and GetKeyDown true) during the next Step.
		public static void PressKey(KeyCode key) { Input.sNext.Add(key); }

		// Loads the first registered scene at once.
		public static void LoadFirstScene() { LoadSceneNow(sSceneNames[0]); }

		// Takes effect at the start of the next Step, like SceneManager.LoadScene.
		public static void LoadScene(string name) { sPendingScene = name; }

		public static void LoadScene(int buildIndex) { sPendingScene = sSceneNames[buildIndex]; }

		// One frame.
		public static void Step()
		{
			Time.Advance();
			Input.NextFrame();
			if (sPendingScene != null)
			{
				string n = sPendingScene;
				sPendingScene = null;
				LoadSceneNow(n);
			}
			sBehaviours.RemoveAll(b => b.mDestroyed);
			MonoBehaviour[] list = sBehaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (!b.mStarted && Live(b))
				{
					b.mStarted = true;
					if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
				}
			foreach (MonoBehaviour b in list)
				if (b.mStarted && Live(b)) Call(b, "Update");
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.owner.mDestroyed) co.done = true;
				if (!co.done && co.lastFrame != Time.frameCount && Ready(co)) Advance(co);
			}
			sCoroutines.RemoveAll(c => c.done);
			foreach (InvokeEntry inv in sInvokes.ToArray())
			{
				if (!sInvokes.Contains(inv)) continue;
				if (inv.owner.mDestroyed) { sInvokes.Remove(inv); continue; }
				if (Time.time < inv.time) continue;
				if (inv.repeat > 0f) inv.time += inv.repeat;
				else sInvokes.Remove(inv);
				Call(inv.owner, inv.method);
			}
			foreach (MonoBehaviour b in list)
				if (b.mStarted && Live(b)) Call(b, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in sDestroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					sDestroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			sObjects.RemoveAll(g => g.mDestroyed);
		}

		// Destroys everything and clears the table, for tests.
		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.transform.parent == null) DestroyNow(go);
			sObjects.Clear(); sBehaviours.Clear(); sCoroutines.Clear(); sInvokes.Clear(); sDestroyQueue.Clear();
			sSceneNames.Clear(); sScenes.Clear(); sPrefabs.Clear(); sPrefabKeys.Clear(); sPrefabAssets.Clear();
			sArrayLengths.Clear(); sNullReferences.Clear(); sDefaultReferences.Clear(); sBuilds.Clear(); sBuildAsset.Clear(); sPendingScene = null;
			QuitRequested = false; OpenedURLs.Clear(); Exceptions.Clear();
			ActiveScene = ""; ActiveSceneIndex = -1;
			Time.Reset(); Random.Reset(); Input.Reset(); Screen.Reset(); Resources.Reset();
		}

		static bool Live(MonoBehaviour b) { return !b.mDestroyed && b.mAwoken && b.enabled && b.gameObject.activeInHierarchy; }

		static void LoadSceneNow(string name)
		{
			Action build;
			if (!sScenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.transform.parent == null && !go.mDontDestroy) DestroyNow(go);
			ActiveScene = name;
			ActiveSceneIndex = sSceneNames.IndexOf(name);
			BeginBuild(false);
			try { build(); }
			finally { EndBuild(); }
		}

		// ---- builds: Awake waits until the whole scene or prefab copy exists --------------------------

		static void BeginBuild(bool asset)
		{
			sBuilds.Add(new List<Component>());
			sBuildAsset.Add(asset);
		}

		static void EndBuild()
		{
			List<Component> list = sBuilds[sBuilds.Count - 1];
			for (int i = 0; i < list.Count; i++) Fill(list[i]);   // blanks made here join the list
			sBuilds.RemoveAt(sBuilds.Count - 1);
			sBuildAsset.RemoveAt(sBuildAsset.Count - 1);
			foreach (Component c in list)
				if (!c.mDestroyed && !c.gameObject.mAsset) c.mReady = true;
			foreach (Component c in list)
				if (c.mReady && !c.mAwoken && !c.mDestroyed && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void ObjectCreated(GameObject go)
		{
			if (sBuildAsset.Count > 0 && sBuildAsset[sBuildAsset.Count - 1]) go.mAsset = true;
			else sObjects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (sBuilds.Count > 0) sBuilds[sBuilds.Count - 1].Add(c);
			if (c.gameObject.mAsset)
			{
				// A prefab asset changed after its build: copies are cloned from it from now on.
				for (Transform t = c.transform; t != null; t = t.parent) t.gameObject.mPrefabBuild = null;
				return;
			}
			if (c is MonoBehaviour mb) sBehaviours.Add(mb);
			if (sBuilds.Count > 0) return;
			if (sDefaultReferences.Contains(c.GetType())) Fill(c);
			c.mReady = true;
			if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			c.mAwoken = true;
			Call(c, "Awake");
			if (!c.mDestroyed && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		// The object's active-in-hierarchy state has just changed to `active`: runs the callbacks below it.
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.mAsset) return;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (go.activeInHierarchy != active) return;
				if (c.mDestroyed || !c.mReady) continue;
				if (active)
				{
					if (!c.mAwoken) Wake(c);
					else if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
				}
				else if (c.mAwoken)
				{
					if (c is Behaviour b && b.enabled) Call(c, "OnDisable");
					foreach (Coroutine co in sCoroutines)
						if (co.owner == c) co.done = true;
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				if (go.activeInHierarchy != active) return;
				if (child.gameObject.mActiveSelf) ActiveChanged(child.gameObject, active);
			}
		}

		// ---- calls by name ----------------------------------------------------------------------------

		// An instance method of any visibility, declared on the type or a base, with `args` parameters.
		static MethodInfo FindMethod(Type type, string name, int args)
		{
			MethodInfo found;
			if (sMethods.TryGetValue((type, name, args), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args && !m.ContainsGenericParameters) { found = m; break; }
			sMethods[(type, name, args)] = found;
			return found;
		}

		// Calls a MonoBehaviour's parameterless method by name; an exception is logged, as in Unity.
		internal static object Call(Component c, string name)
		{
			if (!(c is MonoBehaviour)) return null;
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			return m != null ? Invoke(m, c, null) : null;
		}

		// SendMessage: the method taking the value, else the one taking nothing. False if there is none.
		internal static bool SendTo(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 1);
			if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				Invoke(m, c, new[] { value });
			else if ((m = FindMethod(c.GetType(), name, 0)) != null)
				Invoke(m, c, null);
			else
				return false;
			return true;
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			sInvokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		// ---- coroutines -------------------------------------------------------------------------------

		static bool Ready(Coroutine co)
		{
			if (co.wait is WaitForSeconds) return Time.time >= co.waitUntil;
			if (co.wait is Coroutine inner) return inner.done;
			return true;
		}

		// Runs the routine to its next yield; a yielded IEnumerator runs nested.
		internal static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = cur;
				if (cur is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
				return;
			}
		}

		// ---- Destroy ----------------------------------------------------------------------------------

		internal static void QueueDestroy(Object obj, float delay)
		{
			sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.mDestroyed) return;
			if (o is GameObject go)
			{
				DisableTree(go);
				if (go.mDestroyed) return;
				go.transform.parent?.mChildren.Remove(go.transform);
				DestroyTree(go);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (o is Component c)
			{
				if (c.mAwoken && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
				Kill(c);
				c.gameObject.mComponents.Remove(c);
			}
			else o.mDestroyed = true;
		}

		static void DisableTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.mComponents.ToArray())
				if (c.mAwoken && !c.mDestroyed && c is Behaviour b && b.enabled) Call(c, "OnDisable");
			foreach (Transform child in go.transform.mChildren.ToArray()) DisableTree(child.gameObject);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.mChildren.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.mComponents.ToArray()) Kill(c);
			go.mDestroyed = true;
		}

		static void Kill(Component c)
		{
			if (c.mDestroyed) return;
			if (c.mAwoken) Call(c, "OnDestroy");
			c.mDestroyed = true;
			sCoroutines.ForEach(co => { if (co.owner == c) co.done = true; });
			sInvokes.RemoveAll(i => i.owner == c);
		}

		// ---- prefabs and Instantiate -----------------------------------------------------------------

		static string StripExtension(string path)
		{
			int dot = path.LastIndexOf('.');
			return dot > path.LastIndexOf('/') ? path.Substring(0, dot) : path;
		}

		// The inert prefab asset for a registered path (built once, no lifecycle), or null.
		internal static GameObject PrefabAsset(string path)
		{
			string key = sPrefabs.ContainsKey(path) ? path : null;
			if (key == null) sPrefabKeys.TryGetValue(StripExtension(path), out key);
			if (key == null) return null;
			GameObject asset;
			if (sPrefabAssets.TryGetValue(key, out asset) && asset != null) return asset;
			Func<GameObject> build = sPrefabs[key];
			BeginBuild(true);
			try { asset = build(); }
			finally { EndBuild(); }
			asset.mPrefabBuild = build;
			sPrefabAssets[key] = asset;
			return asset;
		}

		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object o = original.CloneAsset();
				o.name = original.name + "(Clone)";
				return o;
			}
			GameObject copy;
			BeginBuild(false);
			try
			{
				if (src.mPrefabBuild != null) copy = src.mPrefabBuild();
				else
				{
					Dictionary<Object, Object> map = new Dictionary<Object, Object>();
					copy = CloneTree(src, map);
					CopyFields(map);
				}
				copy.name = src.name + "(Clone)";
				if (parent != null) copy.transform.SetParent(parent, worldStays);
				if (pos.HasValue)
				{
					copy.transform.position = pos.Value;
					copy.transform.rotation = rot.Value;
				}
			}
			finally { EndBuild(); }
			return original is Component ? copy.GetComponent(original.GetType()) : (Object)copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.mActiveSelf = src.mActiveSelf;
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.mComponents)
			{
				if (c is Transform) continue;
				Component n = dst.AddComponent(c.GetType());
				n.mFillDepth = FILL_DEPTH;   // a copy takes the original's references, not blanks
				map[c] = n;
			}
			foreach (Transform child in src.transform.mChildren)
				CloneTree(child.gameObject, map).transform.SetParent(dst.transform, false);
			return dst;
		}

		// Copies each component's fields; references into the copied hierarchy point at the copies.
		static void CopyFields(Dictionary<Object, Object> map)
		{
			foreach (KeyValuePair<Object, Object> p in map)
			{
				if (!(p.Key is Component) || p.Key is Transform) continue;
				if (p.Key is Behaviour b) ((Behaviour)p.Value).enabled = b.enabled;
				for (Type t = p.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(p.Key);
						Object mapped;
						if (v is Object o && map.TryGetValue(o, out mapped)) v = mapped;
						else if (v is Object[] a)
						{
							// An array of references is the copy's own, its elements mapped as single references are.
							Array c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
							for (int i = 0; i < a.Length; i++)
								c.SetValue(!ReferenceEquals(a[i], null) && map.TryGetValue(a[i], out mapped) ? mapped : a[i], i);
							v = c;
						}
						f.SetValue(p.Value, v);
					}
			}
		}

		// ---- serialized references ----------------------------------------------------------------------

		// Gives each unset public or [SerializeField] field of an Object type (declared by the game's or a
		// stand-in's classes) a blank object; null arrays of such types get the length from the table.
		static void Fill(Component c)
		{
			if (c.mFillDepth >= FILL_DEPTH || c is Transform) return;
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
					Type ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						if (ReferenceEquals(f.GetValue(c), null) && !sNullReferences.Contains((t, f.Name))) f.SetValue(c, Blank(c, ft, f.Name));
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1 && typeof(Object).IsAssignableFrom(ft.GetElementType()))
					{
						Array a = (Array)f.GetValue(c);
						if (a == null)
						{
							a = Array.CreateInstance(ft.GetElementType(), ArrayLength(c.GetType(), f.Name));
							f.SetValue(c, a);
						}
						for (int i = 0; i < a.Length; i++)
							if (ReferenceEquals(a.GetValue(i), null)) a.SetValue(Blank(c, ft.GetElementType(), (i + 1).ToString()), i);
					}
				}
		}

		static int ArrayLength(Type type, string field)
		{
			int n;
			for (Type t = type; t != null; t = t.BaseType)
				if (sArrayLengths.TryGetValue((t, field), out n)) return n;
			return 0;
		}

		// A child object named after the field (for GameObject, Transform or a component), or a plain new
		// asset object. Abstract types, and a component type already being filled up the chain, stay null.
		static Object Blank(Component owner, Type ft, string name)
		{
			if (ft.IsAbstract) return null;
			if (ft == typeof(GameObject)) return Child(owner, name);
			if (ft == typeof(Transform)) return Child(owner, name).transform;
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (ft == owner.GetType() || (owner.mFillChain != null && owner.mFillChain.Contains(ft))) return null;
				Component b = Child(owner, name).AddComponent(ft);
				b.mFillDepth = owner.mFillDepth + 1;
				b.mFillChain = new List<Type>(owner.mFillChain ?? new List<Type>()) { owner.GetType() };
				return b;
			}
			if (ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			Object o = (Object)Activator.CreateInstance(ft, true);
			o.name = name;
			return o;
		}

		static GameObject Child(Component owner, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			return go;
		}
	}
}
