// Stand-in for the Unity engine (not Unity itself): the frame loop, scene loads, input, camera,
// 2D physics, resources and scene management. The host program (example/) drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static string scene, pending;
		internal static bool click;
		/// <summary>
		/// The host's builder: makes the named scene's objects.
		/// </summary>
		public static Action<string> Build;

		#region シーン
		//保持されていないオブジェクトを消し、次のシーンを作ってAwakeを呼ぶ
		public static void Load(string name)
		{
			objects.RemoveAll(o => !o.root.kept);
			scene = name;
			pending = null;
			Build(name);
			Wake();
		}

		internal static void Wake()
		{
			// Awake runs here for behaviours on inactive objects too; Unity waits until the object
			// is first active.
			foreach (var b in Behaviours(objects.ToArray()))
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			}
		}
		#endregion

		#region フレーム
		//Start、Update、破棄、シーン切り替えの順
		public static void Frame()
		{
			var live = Behaviours(objects.Where(o => o.activeInHierarchy).ToArray()).ToList();
			foreach (var b in live)
			{
				if (!b.started) { b.started = true; Call(b, "Start"); }
			}
			foreach (var b in live)
			{
				Call(b, "Update");
			}
			click = false;
			foreach (var go in doomed)
			{
				Remove(go);
			}
			doomed.Clear();
			if (pending != null) { Load(pending); }
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform)
			{
				Remove(child.gameObject);
			}
			go.transform.parent = null;
			objects.Remove(go);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] list) => list.SelectMany(o => o.components).OfType<MonoBehaviour>();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static void Call(MonoBehaviour b, string method)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out var m))
			{
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			m?.Invoke(b, null);
		}
		#endregion
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// Only button 0 can ever read true here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.click;
	}

	//画面は240x400ピクセル、1ユニット100ピクセル、画面(120,200)がワールド(0,0)
	public class Camera : Component
	{
		/// <summary>
		/// The first active camera wins; Unity picks the enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// Fixed mapping that ignores the camera's position and size, which Unity's projection
		/// uses.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 120f) / 100f, (p.y - 200f) / 100f, p.z);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (var go in Engine.objects)
			{
				var c = go.GetComponent<BoxCollider2D>();
				if (c != null && go.activeInHierarchy && c.Contains(point)) { return c; }
			}
			return null;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The host registers an asset; a GameObject becomes a prefab, out of any scene.
		/// </summary>
		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject go) { Engine.objects.Remove(go); }
		}

		//登録済みの資産、なければ出力先Resources/下のテキスト
		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out var asset)) { return asset; }
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
		}

		public static T[] LoadAll<T>(string folder) where T : Object
		{
			return assets.Where(a => a.Key.StartsWith(folder)).Select(a => a.Value).OfType<T>().ToArray();
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pending = name; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.pending = name; }
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
	}
}
