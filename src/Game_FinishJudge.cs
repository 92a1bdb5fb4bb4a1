/*
 * Runs one stage of the block-breaking game as a frame-counted state machine on the static gamef,
 * which the paddle script also reads to decide whether it moves or pauses. Start loads the map
 * through Game_StageInit.MapInit and shows the stage banner. Update then moves from the intro (0)
 * to play (1), to the clear banner and next map (2), and from a lost ball (3) to either a
 * restarted ball or the game-over banner (4). Score, lives, stage and mode are static, so the
 * title and stage-select scenes set them before loading this one.
 */
using UnityEngine;

public class Game_FinishJudge : MonoBehaviour {
	//ゲーム全体のステータス
	public static int gamem, gamef;			//ゲーム進行モード、進行フラグ	0:開始直後 1:通常中 2:クリア成功 3:失敗(ゲームオーバー時) 4:失敗表示～遷移
	public static bool pausef;				//ポーズフラグ
	public static int	loop,					//ループ
						stage,					//ステージ進行状態
						score,					//スコア表示値
						zanki,					//残機表示値
						clearc;					//汎用カウンタ
	/// <summary>
	/// Blocks that still have to be broken; MapInit sets it, and state 1 ends the stage once it
	/// reaches 0 or below.
	/// </summary>
	public static int	blockc;					//残存ブロック数
	/// <summary>
	/// Score needed for the next extra life; starting from the title's 200, lives come at 200, 700,
	/// 1200 and so on.
	/// </summary>
	public static int	extends;				//エクステンド条件 エクステンドするごとに500加算
	private CharParent charSt;		//文字オブジェクトコード（ステージ数）
	private CharParent charSc;		//文字オブジェクトコード（スコア数）
	private CharParent charZa;		//文字オブジェクトコード（残機数）
	private CharParent charStI;		//文字オブジェクトコード（ステージ告知）
	private BGParent mainBGP;		//背景オブジェクトコード
	private SoundManager soundM;	//サウンドオブジェクトコード

	// Use this for initialization
	void Start () {
		//文字・背景オブジェクト更新
		GameObject.Find("CharParent_StageNC").GetComponent<CharParent>().SetText("STAGE:", 1f, 1f, 1f);
		GameObject.Find("CharParent_ScoreNC").GetComponent<CharParent>().SetText("SCORE:", 1f, 1f, 1f);
		GameObject.Find("CharParent_LivesNC").GetComponent<CharParent>().SetText("LIVES:", 1f, 1f, 1f);
		charSt = GameObject.Find("CharParent_Stage").GetComponent<CharParent>();
		charSc = GameObject.Find("CharParent_Score").GetComponent<CharParent>();
		charZa = GameObject.Find("CharParent_Lives").GetComponent<CharParent>();
		charStI = GameObject.Find("CharParent_StageI").GetComponent<CharParent>();
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//ゲームステージ初期化
		clearc = 120;
		// Intro state; Update counts clearc from 120 down to 0 before play begins.
		gamef = 0;
		pausef = false;
		GetComponent<Game_StageInit>().MapInit(stage);
		charStI.transform.position = new Vector3(-0.56f, 0f, 0f);
		charStI.SetText("STAGE " + (stage + 1).ToString("D2"), 1f, 1f, 1f);

		//スコア、ストック再描画
		charSt.SetText((stage + 1).ToString("D2"), 1f, 1f, 1f);
		DrawScore(score);
		DrawZanki(zanki);


		//ステージ開始時カーテンを上げてフェードイン
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
		//エクステンド条件
		if (score >= extends) {
			// At most one life is added per frame, so a score that passes several thresholds at
			// once earns its lives over the following frames.
			soundM.sePlay(6, .75f);
			zanki++;
			DrawZanki(zanki);
			extends += 500;
		}

		if (gamef == 0) {		//ステージ開始直後
			clearc--;
			if (clearc <= 0) {
				charStI.ClrText();
				gamef = 1;
			}
		}
		else if (gamef == 1) {	//通常中
			// Only the tiles MapInit counted matter here; any other tile can stay on the board.
			if (blockc <= 0) {
				charStI.transform.position = new Vector3(-.8f, 0f, 0f);
				charStI.SetText("STAGE CLEAR", 1f, 1f, 1f);
				soundM.bgmPlay(0, .5f);
				clearc = 240;
				gamef = 2;
			}
		}
		else if (gamef == 2) {	//クリア告知
			if (clearc > 0) {
				clearc--;
				if (clearc == 0) {
					charStI.ClrText();
					// After the 240-frame banner the fade starts; the else branch below then waits
					// until isFadeOut reads false again before changing the map or the scene.
					FadeChange.isFadeOut = true;
				}
			}
			else if (!FadeChange.isFadeOut) {
				//ステージ更新時カーテンを下げて次ステージ遷移　ただし、ステージが15の時はエンディング画面遷移
				if (gamem == 0) {
					stage++;
					charSt.SetText((stage + 1).ToString("D2"), 1f, 1f, 1f);
					// Stages run from 0 to 14, so reaching 15 means the last one was cleared.
					if (stage == 15) {
						DontDestroyOnLoad(GameObject.Find("SoundManager"));
						Application.LoadLevel("ending");
					}
					else {
						clearc = 120;
						gamef = 0;
						GetComponent<Game_StageInit>().MapInit(stage);
						charStI.transform.position = new Vector3(-0.56f, 0f, 0f);
						charStI.SetText("STAGE " + (stage + 1).ToString("D2"), 1f, 1f, 1f);
						FadeChange.isFadeIn = true;
					}
				}
				else {
					// In stage-select play (gamem 1), a cleared stage ends the run at the title.
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("title");
				}
			}
		}
		else if (gamef == 3) {	//ゲームオーバー時
			if (clearc > 0) {
				clearc--;
			}
			else {
				// The life is taken only when clearc runs out, so the HUD drops by one at the end
				// of the wait.
				zanki--;
				DrawZanki(zanki);
				if (zanki > 0) {
					// Ball and paddle return to their start without reloading the map, so broken
					// blocks stay broken. Speed uses MapInit's formula: loop 0 and stage 7 give 0
					// + 2 * 0.25 + 1.5 = 2.0, capped at 6.
					Game_BallCtrl.ballx = 72f;
					Game_BallCtrl.bally = 24f;
					Game_BallCtrl.balla = -45f;
					Game_BallCtrl.balls = Mathf.Min(loop * .75f + Mathf.FloorToInt(stage / 3) * .25f + 1.5f, 6f);
					GameObject.Find("Pad").GetComponent<Game_PadCtrl>().ChangePad(1);
					clearc = 120;
					gamef = 0;
				}
				else {
					soundM.bgmPlay(1, .5f);
					charStI.transform.position = new Vector3(-.64f, 0f, 0f);
					charStI.SetText("GAME OVER", 1f, 1f, 1f);
					clearc = 450;
					gamef = 4;
				}
			}
		}
		else if (gamef == 4) {	//ゲームオーバー告知
			if (clearc > 0) {
				clearc--;
				if (clearc == 0) {
					FadeChange.isFadeOut = true;
				}
			}
			else if (!FadeChange.isFadeOut) {
				//フェードアウトしきったのを確認して、遷移先へ移行
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				if (gamem == 0) { Application.LoadLevel("submit"); }	//本格プレイの時にのみスコア送信モードへ移行
				else { Application.LoadLevel("title"); }				//シンプルプレイの時はスコア送信モードを遷移しない
			}
		}
	}

	#region draw関連メソッド
	//スコアカウンタ描画
	public void DrawScore(int score) {
		// Clamped to 0..999999 and zero-padded to six digits, so 1234 shows as 001234.
		charSc.SetText(Mathf.Min(Mathf.Max(0, score), 999999).ToString("D6"), 1f, 1f, 1f);
	}
	//残機ストック描画
	public void DrawZanki(int zanki) {
		// Shows lives minus one, clamped to 0..99 with two digits; the starting 8 shows as 07 and
		// the last life as 00.
		charZa.SetText(Mathf.Min(Mathf.Max(0, zanki - 1), 99).ToString("D2"), 1f, 1f, 1f);
	}
	#endregion
}
