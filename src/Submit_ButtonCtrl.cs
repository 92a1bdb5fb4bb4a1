/*
 * Runs the score-submit screen's scrolling background and OK button. Each frame the background
 * drifts diagonally by 0.0025 and wraps within ±0.16. One click on OK starts a 105-frame countdown
 * that blinks the button, starts the fade at 45 and loads the title at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Submit_ButtonCtrl : MonoBehaviour {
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
		//文字オブジェクト更新
		GameObject.Find("CharParent_SScoreNC").GetComponent<CharParent>().SetText("SCORE SUBMIT", 1f, 1f, 1f);

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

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
		// Each axis jumps to the opposite edge: x falls by 0.0025 per frame toward -0.16, then
		// restarts at 0.16.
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
						// Once pbn leaves -1, further clicks are ignored until the scene changes.
						pbn = 0;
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
				soundM.bgmStop();
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("title");
			}
		}
	}
}
