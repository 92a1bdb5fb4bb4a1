// Stand-in for the Unity engine (not Unity itself): renderers, assets, sound, colliders and UI.
// Sprites and clips are blank placeholders; the sound device is replaced by printed lines.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public int sortingOrder;
	}

	//再生したものを表示する
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("bgm: " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("bgm: stop");
		}

		public void PlayOneShot(AudioClip clip, float volume)
		{
			Console.WriteLine("se: " + clip.name);
		}
	}

	public class Collider2D : Component { }

	//大きさはローカル単位、中心はtransform.position
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal bool Contains(Vector2 p)
		{
			var c = transform.position;
			var s = transform.localScale;
			return Math.Abs(p.x - c.x) <= size.x * s.x / 2 && Math.Abs(p.y - c.y) <= size.y * s.y / 2;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class InputField : Component
	{
		public string text = "";
	}
}
