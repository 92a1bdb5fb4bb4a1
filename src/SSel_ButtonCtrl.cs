/*
 * Stage-select screen: the arrows cycle a stage number, and OK or play starts a blink of the
 * pressed button, a fade and then a scene load. Play writes the chosen index into
 * Game_FinishJudge.stage before the game scene loads; mode, score and lives were already set by
 * the title screen.
 */
using UnityEngine;

public class SSel_ButtonCtrl : MonoBehaviour {
	#region 変数宣言
	private int stagetrack;							//現在ステージ番号
	private float scrx;							//背景動画時現在位置x
	private float scry;
	private int pbn;							//ボタン押下番号
	private int pbc;							//ボタン押下タイマー
	private Vector2 tp;							//クリックスクリーン座標
	private Collider2D col;
	private CharParent charPSTG;				//文字オブジェクトコード（現在ステージ番号）
	private SpriteRenderer buttonSR;			//ボタンスプライト
	private SoundManager soundM;				//サウンドオブジェクトコード
	#endregion
	
	// Use this for initialization
	void Start () {
		//文字オブジェクト更新
		GameObject.Find("CharParent_SSelNC").GetComponent<CharParent>().SetText("STAGE SELECT", 1f, 1f, 1f);

		GameObject.Find("CharParent_StageNC").GetComponent<CharParent>().SetText("STAGE", .625f, .625f, .625f);

		charPSTG = GameObject.Find("CharParent_StageTrack").GetComponent<CharParent>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//現在ステージ番号初期化
		stagetrack = 0;
		charPSTG.SetText((stagetrack + 1).ToString("D2"), 1f, 1f, 1f);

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
					else if (col.gameObject.tag == "Button_BPlay") {			//再生ボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, .75f);
						pbn = 1;
					}
					else if (col.gameObject.tag == "Button_BNext") {		//進むボタン
						stagetrack = (stagetrack + 1) % 15;
						charPSTG.SetText((stagetrack + 1).ToString("D2"), 1f, 1f, 1f);
					}
					else if (col.gameObject.tag == "Button_BPrev") {		//戻るボタン
						// Adding 14 modulo 15 steps back, so 0 wraps to 14, shown as 15; the
						// forward button wraps 14 to 0.
						stagetrack = (stagetrack + 14) % 15;
						charPSTG.SetText((stagetrack + 1).ToString("D2"), 1f, 1f, 1f);
					}
				}
			}
		}
		else {		//フェードアウト開始
			pbc--;
			if (pbc > 45) {
				// pbc counts down from 105. For the first 60 frames the button dims when (pbc -
				// 45) % 10 is 9 and brightens at 4, a five-frame blink: dim at 104, bright at 99.
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color(.5f, .5f, .5f, 1f);
				}
				else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}
			else if (pbc == 45) {
				// The fade gets 45 frames before the scene loads at pbc 0.
				FadeChange.isFadeOut = true;
			}
			else if (pbc <= 0) {
				// SoundManager is kept across the load so the next scene finds the same object.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch (pbn) {
					case 0:
						Application.LoadLevel("title");
						break;
					case 1:
						soundM.bgmStop();
						//選択ステージ番号をそのまま渡してステージ開始
						Game_FinishJudge.stage = stagetrack;
						Application.LoadLevel("game");
						break;
				}
			}
		}
	}
}
