/*
 * Sound test screen: a music counter and an effect counter are stepped by their arrow buttons and
 * played through SoundManager. OK returns to the title after the same blink-then-fade countdown
 * the other menus use, stopping any test music first.
 */
using UnityEngine;

public class STest_ButtonCtrl : MonoBehaviour {
	#region 変数宣言
	/// <summary>
	/// bgmtrack runs 0..3, where 0 means silence and 1..3 map to music clips 0..2; setrack runs
	/// 0..7 and maps directly to the eight effect clips.
	/// </summary>
	private int bgmtrack, setrack;				//現在BGM番号、現在SE番号
	private float scrx;							//背景動画時現在位置x
	private float scry;
	private int pbn;							//ボタン押下番号
	private int pbc;							//ボタン押下タイマー
	private Vector2 tp;							//クリックスクリーン座標
	private Collider2D col;
	private CharParent charPBGM;				//文字オブジェクトコード（現在BGM番号）
	private CharParent charPSE;					//文字オブジェクトコード（現在SE番号）
	private SpriteRenderer buttonSR;			//ボタンスプライト
	private SoundManager soundM;				//サウンドオブジェクトコード
	#endregion

	
	// Use this for initialization
	void Start () {
		//文字オブジェクト更新
		GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST", 1f, 1f, 1f);

		GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM", .5f, .5f, .75f);
		GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText("SE", .75f, .5f, .5f);

		charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
		charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//現在のタイトル位置初期化
		bgmtrack = 0;
		setrack = 0;
		charPBGM.SetText(bgmtrack.ToString("D2"), 1f, 1f, 1f);
		charPSE.SetText(setrack.ToString("D2"), 1f, 1f, 1f);

		//押下ランプ初期化
		pbn = -1;
		pbc = 105;

		//カーテンを上げてフェードイン
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
		//背景動画に動き付け
		scrx = transform.position.x;
		scry = transform.position.y;
		scrx = scrx - .0025f;
		scry = scry + .0025f;
		if (scrx <= -.16f) { scrx = .16f; }
		if (scry >= .16f) { scry = -.16f; }
		transform.position = new Vector3(scrx, scry, 0f);	

		//入力処理
		if (pbn == -1) {	//ボタン入力
			if (Input.GetMouseButtonDown(0)) {
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if (col != null) {
					if (col.gameObject.tag == "Button_OK") {		//決定ボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2, .75f);
						pbn = 0;
					}

					else if (col.gameObject.tag == "Button_BNext") {		//BGM進むボタン
						bgmtrack = (bgmtrack + 1) % 4;
						charPBGM.SetText(bgmtrack.ToString("D2"), 1f, 1f, 1f);
					}
					else if (col.gameObject.tag == "Button_BPrev") {		//BGM戻るボタン
						// Adding 3 modulo 4 steps back, so 0 wraps to 3.
						bgmtrack = (bgmtrack + 3) % 4;
						charPBGM.SetText(bgmtrack.ToString("D2"), 1f, 1f, 1f);
					}
					else if (col.gameObject.tag == "Button_BPlay") {		//BGM再生ボタン
						if (bgmtrack == 0) {
							soundM.bgmStop();
						}
						else {
							// The shown number minus one is the clip index, so track 3 plays clip
							// 2.
							soundM.bgmPlay(bgmtrack - 1, .5f);
						}
					}

					else if (col.gameObject.tag == "Button_SNext") {		//SE進むボタン
						setrack = (setrack + 1) % 8;
						charPSE.SetText(setrack.ToString("D2"), 1f, 1f, 1f);
					}
					else if (col.gameObject.tag == "Button_SPrev") {		//SE戻るボタン
						// Adding 7 modulo 8 steps back, so 0 wraps to 7.
						setrack = (setrack + 7) % 8;
						charPSE.SetText(setrack.ToString("D2"), 1f, 1f, 1f);
					}
					else if (col.gameObject.tag == "Button_SPlay") {		//SE再生ボタン
						soundM.sePlay(setrack, .75f);
					}
				}
			}
		}
		else {		//フェードアウト開始
			pbc--;
			if (pbc > 45) {
				// During the first 60 of the 105 frames, the pressed button switches between grey
				// and white every five frames.
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color(.5f, .5f, .5f, 1f);
				}
				else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}
			else if (pbc == 45) {
				FadeChange.isFadeOut = true;
			}
			else if (pbc <= 0) {
				// Stops any test track before the title loads.
				soundM.bgmStop();
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("title");
			}
		}
	}
}
