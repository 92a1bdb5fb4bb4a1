using UnityEngine;
using UnityEngine.SceneManagement;

public class Ranking_ButtonCtrl : MonoBehaviour {
	#region 変数宣言
	private int pbn;							//ボタン押下番号
	private int pbc;							//ボタン押下タイマー
	private float scrx;							//背景動画時現在位置x
	private float scry;
	private int ranklc;							//ランキング取得タイマー
	private SoundManager soundM;				//サウンドオブジェクトコード
	#endregion

	// Use this for initialization
	void Start () {
		//文字オブジェクト更新
		if (SceneManager.GetActiveScene().name == "ranking") {
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SCORE RANKING", 1f, 1f, 1f);
		}
		else {
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SIMPLE MANUAL", 1f, 1f, 1f);
		}

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//押下ランプ初期化
		pbn = -1;
		pbc = 46;
		// In the ranking scene the list is fetched on the first frame (ranklc 46) and shown on frame
		// 46 (ranklc 1); this wait gives the fetch time to complete.
		if (SceneManager.GetActiveScene().name == "ranking") {
			ranklc = 47;	//本格プレイ
		}
		else {
			// Zero skips the fetch and display and goes straight to input.
			ranklc = 0;		//シンプルプレイ（ランキングがいらないので０に）
		}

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
		// The background drifts diagonally and wraps within ±0.16.
		if (scrx <= -.16f) { scrx = .16f; }
		if (scry >= .16f) { scry = -.16f; }
		transform.position = new Vector3(scrx, scry, 0f);	

		//ランキング描画
		if (ranklc > 0) {
			ranklc--;
			if (ranklc == 46) {	//ランキング取得
				GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);
			}
			else if (ranklc == 1) {	//15位が表示しきれないので、描画処理実行
				GameObject.Find("Game_Ranking").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find("QuickRanking").GetComponent<QuickRanking>().GetRankingByText();
			}
		}
		else {
			//入力処理
			if (pbn == -1) {	//ボタン入力
				if (Input.GetMouseButtonDown(0)) {
					soundM.sePlay(2, .75f);
					pbn = 0;
				}
			}
			else {		//フェードアウト開始
				pbc--;
				// Fade starts the frame after the click, and the scene changes 45 frames later.
				if (pbc == 45) {
					FadeChange.isFadeOut = true;
				}
				else if (pbc <= 0) {
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("title");
				}
			}
		}	
	}
}
