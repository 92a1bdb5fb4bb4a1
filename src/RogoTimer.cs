using UnityEngine;

public class RogoTimer : MonoBehaviour {
	#region 変数宣言
	private int rogocnt;				//時間経過タイマー
	#endregion

	// Use this for initialization
	void Start () {
		//ランキング取得（初期化、ランキング表示を待たずに）
		GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);
		//ロゴタイマー初期化
		rogocnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		//時間経過タイマー処理
		rogocnt++;
		// Fade in on the first frame, fade out at frame 200, and load the title at frame 240, once
		// the 40-frame fade has finished.
		if (rogocnt == 1) {
			FadeChange.isFadeIn = true;
		}
		else if (rogocnt == 200) {
			FadeChange.isFadeOut = true;
		}
		else if (rogocnt == 240) {
			//フェードアウトしきったのを確認して、タイトル画面へ移行
			Application.LoadLevel("title");
		}
	}
}
