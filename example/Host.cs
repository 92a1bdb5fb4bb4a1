// The host program: it does the Unity engine's part for these scripts (not the engine itself).
// It registers blank placeholder assets, builds each scene in code, runs the frames and feeds the
// mouse from commands read on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	#region 資産（空のプレースホルダー）
	/// <summary>
	/// Blank assets named by prefix and index, handed over in Build: the three pad sprites go to
	/// the pad script, and the 3 BGM and 8 SE clips go to the sound manager.
	/// </summary>
	static readonly Sprite[] padSprites = Blanks<Sprite>("pad_", 3);
	static readonly AudioClip[] bgmClips = Blanks<AudioClip>("bgm_", 3);
	static readonly AudioClip[] seClips = Blanks<AudioClip>("se_", 8);

	/// <summary>
	/// Makes count new objects of T named prefix plus index, so Blanks&lt;Sprite&gt;("pad_", 3)
	/// gives pad_0, pad_1 and pad_2. T needs a parameterless constructor, so GameObject cannot be
	/// made here.
	/// </summary>
	static T[] Blanks<T>(string prefix, int count) where T : UnityEngine.Object, new()
	{
		return Enumerable.Range(0, count).Select(i => new T { name = prefix + i }).ToArray();
	}

	/// <summary>
	/// Puts 16 background and 128 font sprites under Images/ and two prefabs under Prefabs/. Each
	/// prefab gets its components before Resources.Add, which takes it back out of the scene list
	/// its constructor joined. Calling this again replaces every entry with new objects.
	/// </summary>
	static void Register()
	{
		foreach (var s in Blanks<Sprite>("game_backg_", 16).Concat(Blanks<Sprite>("font_", 128)))
		{
			Resources.Add("Images/" + s.name, s);
		}
		var bgChip = new GameObject("BGChip");
		bgChip.AddComponent<SpriteRenderer>();
		bgChip.AddComponent<BGChip>();
		Resources.Add("Prefabs/BGChip", bgChip);
		var charChip = new GameObject("CharChip");
		charChip.AddComponent<SpriteRenderer>();
		charChip.AddComponent<CharChip>();
		Resources.Add("Prefabs/CharChip", charChip);
	}
	#endregion

	#region 起動とコマンド
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	//資産を登録してロゴから始める
	public static void Start()
	{
		Register();
		// The builder must be set before the first load, because Engine.Load calls it to make the
		// scene's objects.
		Engine.Build = Build;
		Engine.Load("logo");
	}

	/// <summary>
	/// Splits the first word from the rest; a first word not listed below does nothing. Coordinates
	/// are screen pixels parsed with a dot as the decimal mark, whatever the system culture.
	/// </summary>
	public static void Run(string line)
	{
		var a = line.Trim().Split(' ', 2);
		var args = a.Length > 1 ? a[1] : "";
		switch (a[0])
		{
		case "wait":
			for (int i = int.Parse(args); i > 0; i--) { Engine.Frame(); }
			break;
		case "move":
		case "click":
			var xy = args.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			Input.mousePosition = new Vector3(xy[0], xy[1], 0f);
			// A click sets the flag and runs one frame at once; Engine.Frame clears the flag after
			// Update, so each click is seen by exactly one frame.
			if (a[0] == "click")
			{
				Engine.click = true;
				Engine.Frame();
			}
			break;
		case "type":
			// Fills the first active input field; with none in the scene, First throws.
			Live().Select(o => o.GetComponent<InputField>()).First(f => f != null).text = args;
			break;
		case "press":
			// Calls a public parameterless method of that name on every behaviour of every active
			// object, and skips types that lack it. The array is built first, so the called
			// methods can add or remove objects without disturbing the loop.
			foreach (var b in Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
			{
				b.GetType().GetMethod(args, Type.EmptyTypes)?.Invoke(b, null);
			}
			break;
		case "load":
			// Loads at once, rather than at the end of a frame as scene changes asked for by
			// scripts do.
			Engine.Load(args);
			break;
		case "show":
			Show();
			break;
		}
	}

	static GameObject[] Live() => Engine.objects.Where(o => o.activeInHierarchy).ToArray();

	//有効なルートオブジェクトごとに名前、タグ、画面座標、スプライトか文字列、子のスプライト
	static void Show()
	{
		Console.WriteLine("scene: " + Engine.scene);
		foreach (var o in Live().Where(o => o.transform.parent == null))
		{
			// World position turned back into screen pixels, the inverse of Make: the pad at world
			// (0,-1.82) prints as (120,18).
			var p = o.transform.position;
			// Takes the first of sprite name, Text text and InputField text that exists. Children
			// without a sprite add empty words, and TrimEnd drops the trailing spaces these leave.
			var what = o.GetComponent<SpriteRenderer>()?.sprite?.name ?? o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text;
			var children = o.transform.Cast<Transform>().Where(c => c.gameObject.activeInHierarchy).Select(c => c.GetComponent<SpriteRenderer>()?.sprite?.name);
			Console.WriteLine(FormattableString.Invariant($"{o.name} {o.tag} ({p.x * 100 + 120:0.#},{p.y * 100 + 200:0.#}) {what} {string.Join(" ", children)}").TrimEnd());
		}
	}
	#endregion

	#region シーン作成
	/// <summary>
	/// Screen pixels to world units at 100 pixels a unit, with (120,200) at the origin, so (0,40)
	/// becomes (-1.2,-1.6). The sprite is a new blank with the given name, not one taken from
	/// Resources.
	/// </summary>
	static GameObject Make(string name, float sx, float sy, string sprite = null)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3((sx - 120f) / 100f, (sy - 200f) / 100f, 0f);
		if (sprite != null) { go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite }; }
		return go;
	}

	/// <summary>
	/// The tag is the name and the sprite is the lower-cased name. Scale 0.01 lets the collider
	/// size be given in screen pixels: a 64 by 24 button at (120,200) is hit from x 88 to 152 and y
	/// 188 to 212.
	/// </summary>
	static GameObject Boxed(string name, float sx, float sy, float w, float h)
	{
		var go = Make(name, sx, sy, name.ToLower());
		go.tag = name;
		go.transform.localScale = new Vector3(.01f, .01f, .01f);
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	//ボタンは重ならないように置く
	static void Button(string tag, float sx, float sy) { Boxed(tag, sx, sy, 64f, 24f); }

	static void Chars(string name, float sx, float sy) { Make(name, sx, sy).AddComponent<CharParent>(); }

	static T Ui<T>(string name, float sx, float sy) where T : Component, new() => Make(name, sx, sy).AddComponent<T>();

	/// <summary>
	/// Called by Engine.Load after unkept objects are gone and before any Awake. Every scene gets a
	/// camera at the screen centre and an opaque black fade curtain. Every scene except game also
	/// gets a BG object that carries the scene's script. A name not in the switch gets only these.
	/// </summary>
	static void Build(string scene)
	{
		Console.WriteLine("scene: " + scene);
		Make("Main Camera", 120f, 200f).AddComponent<Camera>();
		var fade = Make("Fade", 120f, 200f, "fade");
		// Alpha 1 matches FadeChange's starting count of 40; its Update keeps r, g and b and
		// rewrites only alpha.
		fade.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 1f);
		fade.AddComponent<FadeChange>();
		// Made only when none is active, so a manager kept from an earlier scene is not made
		// twice; QuickRanking keeps itself with DontDestroyOnLoad.
		if (GameObject.Find("SoundManager") == null)
		{
			var sm = new GameObject("SoundManager");
			var sound = sm.AddComponent<SoundManager>();
			sound.bgmSource = sm.AddComponent<AudioSource>();
			sound.seSource = sm.AddComponent<AudioSource>();
			sound.bgmtrack = bgmClips;
			sound.setrack = seClips;
		}
		if (GameObject.Find("QuickRanking") == null) { new GameObject("QuickRanking").AddComponent<QuickRanking>(); }
		var bg = scene == "game" ? null : Make("BG", 120f, 200f, "bg");
		switch (scene)
		{
		case "logo":
			bg.AddComponent<RogoTimer>();
			break;
		case "title":
			bg.AddComponent<Title_ButtonCtrl>();
			Ui<Text>("Copyright", 120f, 24f);
			Button("Button_NewGame", 120f, 200f);
			Button("Button_Continue", 120f, 160f);
			Button("Button_Ranking", 120f, 120f);
			Button("Button_STest", 120f, 80f);
			break;
		case "game":
			//チップがボールのピクセルに重なるように、ピクセル(0,0)を画面(0,40)に
			var main = Make("BGParent_Main", 0f, 40f);
			main.AddComponent<BGParent>();
			main.AddComponent<Game_StageInit>();
			main.AddComponent<Game_FinishJudge>();
			Chars("CharParent_StageNC", 8f, 388f);
			Chars("CharParent_Stage", 56f, 388f);
			Chars("CharParent_LivesNC", 136f, 388f);
			Chars("CharParent_Lives", 184f, 388f);
			Chars("CharParent_ScoreNC", 8f, 372f);
			Chars("CharParent_Score", 56f, 372f);
			Chars("CharParent_StageI", 64f, 200f);
			Boxed("Pad", 120f, 18f, 32f, 6f).AddComponent<Game_PadCtrl>().Chr = padSprites;
			Make("Ball", 72f, 64f, "ball").AddComponent<Game_BallCtrl>();
			Button("Button_Pause", 200f, 344f);
			break;
		case "ssel":
			bg.AddComponent<SSel_ButtonCtrl>();
			Chars("CharParent_SSelNC", 72f, 360f);
			Chars("CharParent_StageNC", 72f, 280f);
			Chars("CharParent_StageTrack", 128f, 280f);
			Button("Button_BPrev", 40f, 220f);
			Button("Button_BPlay", 120f, 220f);
			Button("Button_BNext", 200f, 220f);
			Button("Button_OK", 120f, 80f);
			break;
		case "stest":
			bg.AddComponent<STest_ButtonCtrl>();
			Chars("CharParent_STestNC", 80f, 360f);
			Chars("CharParent_BGMNC", 16f, 290f);
			Chars("CharParent_BGMTrack", 56f, 290f);
			Chars("CharParent_SENC", 16f, 180f);
			Chars("CharParent_SETrack", 56f, 180f);
			Button("Button_BPrev", 40f, 250f);
			Button("Button_BPlay", 120f, 250f);
			Button("Button_BNext", 200f, 250f);
			Button("Button_SPrev", 40f, 140f);
			Button("Button_SPlay", 120f, 140f);
			Button("Button_SNext", 200f, 140f);
			Button("Button_OK", 120f, 60f);
			break;
		case "ranking":
		case "manual":
			bg.AddComponent<Ranking_ButtonCtrl>();
			Chars("CharParent_SimpleMNC", 64f, 370f);
			if (scene == "ranking") { Ui<Text>("Game_Ranking", 120f, 200f); }
			break;
		case "submit":
			bg.AddComponent<Submit_ButtonCtrl>();
			bg.AddComponent<Submit_NameSend>();
			Chars("CharParent_SScoreNC", 72f, 360f);
			Ui<Text>("YourScore", 120f, 260f);
			Ui<InputField>("NameSpace", 120f, 200f);
			Button("Button_OK", 120f, 80f);
			break;
		case "ending":
			bg.AddComponent<Ending_ButtonCtrl>();
			Chars("CharParent_AStageNC", 84f, 260f);
			Chars("CharParent_ClearNC", 92f, 230f);
			Button("Button_NextLoop", 120f, 140f);
			Button("Button_End", 120f, 80f);
			break;
		case "scoreboard":
			var board = bg.AddComponent<SampleScoreBoard>();
			board.scoreBoardText = Ui<Text>("ScoreBoard", 120f, 240f);
			board.playerCounter = Ui<Text>("PlayerCounter", 120f, 120f);
			break;
		}
	}
	#endregion
}
