/*
 * Title screen: a click on one of four tagged buttons records its choice in pbn, blinks the
 * button, fades out and then loads that scene. Before loading, it writes the static run state that
 * Game_FinishJudge reads. New Game starts full play from stage 0; Continue starts stage-select
 * play, where the next screen chooses the stage.
 */
using UnityEngine;

public class Title_ButtonCtrl : MonoBehaviour {
	#region 変数宣言
	private int pbn;							//ボタン押下番号
	private int pbc;							//ボタン押下タイマー
	private float scrx;							//背景動画時現在位置x
	private float scry;
	private Vector2 tp;							//クリックスクリーン座標
	private Collider2D col;
	private	SpriteRenderer buttonSR;			//ボタンスプライト
	private SoundManager soundM;				//サウンドオブジェクトコード
	#endregion

	// Use this for initialization
	void Start () {
		GameObject.Find("Copyright").GetComponent<UnityEngine.UI.Text>().text = "(C) Sample Studio 2018-" + System.DateTime.Now.Year;

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//押下ランプ初期化
		pbn = -1;
		// After the click come 105 frames: 60 of blinking, then 45 for the fade.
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
					if (col.gameObject.tag == "Button_NewGame") {		//New Gameボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, .75f);
						pbn = 0;
					}
					else if (col.gameObject.tag == "Button_Continue") {			//Continueボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, .75f);
						pbn = 1;
					}
					else if (col.gameObject.tag == "Button_Ranking") {			//Rankingボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, .75f);
						pbn = 2;
					}
					else if (col.gameObject.tag == "Button_STest") {			//Sound Testボタン
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, .75f);
						pbn = 3;
					}
				}
			}
		}
		else {		//フェードアウト開始
			pbc--;
			if (pbc > 45) {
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
				// SoundManager is kept across the load so the next scene finds the same object.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				//遷移先ごとに状況を変更
				switch (pbn) {
					case 0:			//New Game（ゲームモード=通常、ループ・ステージ・スコア・ストックを初期化）
						soundM.bgmStop();
						// gamem 0 is full play: clearing stage 15 leads to the ending, and game
						// over leads to the submit screen.
						Game_FinishJudge.gamem = 0;
						Game_FinishJudge.loop = 0;
						Game_FinishJudge.stage = 0;
						Game_FinishJudge.score = 0;
						// Eight lives show as 07 on the HUD, and the first extra life comes at 200
						// points.
						Game_FinishJudge.zanki = 8;
						Game_FinishJudge.extends = 200;
						Application.LoadLevel("game");
						break;
					case 1:			//Continue（ゲームモード=ステージ選択、スコア・ストックを初期化）
						// gamem 1 ends the run at the title after one cleared stage or a game
						// over; stage is left for the stage-select screen to set.
						Game_FinishJudge.gamem = 1;
						Game_FinishJudge.loop = 0;
						Game_FinishJudge.score = 0;
						Game_FinishJudge.zanki = 8;
						Game_FinishJudge.extends = 200;
						Application.LoadLevel("ssel");
						break;
					case 2:
						Application.LoadLevel("ranking");
						break;
					case 3:
						soundM.bgmStop();
						Application.LoadLevel("stest");
						break;
				}
			}
		}
	}
}
