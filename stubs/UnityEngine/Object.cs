// Stand-in for the Unity engine (not Unity itself): objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		#region 生成・破棄
		//複製してシーンに置き、Awakeを呼ぶ
		public static GameObject Instantiate(GameObject original)
		{
			var copy = Copy(original, null);
			Engine.Wake();
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			// The copy keeps the original's name; Unity appends "(Clone)".
			var go = new GameObject(original.name);
			go.tag = original.tag;
			go.SetActive(original.activeSelf);
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localScale = original.transform.localScale;
			go.transform.localRotation = original.transform.localRotation;
			foreach (var c in original.components)
			{
				if (c is Transform) { continue; }
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go;
				if (k is MonoBehaviour m) { m.awoken = m.started = false; }
				go.components.Add(k);
			}
			foreach (Transform child in original.transform)
			{
				Copy(child.gameObject, go.transform);
			}
			return go;
		}

		//フレームの終わりに破棄
		public static void Destroy(Object obj)
		{
			// Takes GameObjects only, so a component throws an invalid cast; Unity also destroys
			// single components and assets.
			Engine.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// Takes only a GameObject, unlike Unity, which also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}
		#endregion
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		//生成と同時にシーンへ
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes; Unity also calls OnEnable or OnDisable, and calls Awake on first
		/// activation.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components)
			{
				if (c is T t) { return t; }
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		//シーン中の有効なオブジェクトを名前で検索
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	//Awake・Start・Updateはリフレクションで呼ぶ
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation;
		Transform parentT;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentT;
			set
			{
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		#region ワールド座標（回転なし）
		Vector3 lossyScale => parent == null ? localScale : Mul(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Mul(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) { localPosition = value; return; }
				var d = value - parent.position;
				var s = parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		#endregion
	}
}
