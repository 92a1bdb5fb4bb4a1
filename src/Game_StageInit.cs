/*
 * Reads a stage map from CSV into the static flat array fld, then sets up the board, paddle, ball
 * and block count for Game_FinishJudge. MapInit calls MapLoad, draws each cell through BGParent,
 * resets paddle and ball, and counts the cells that must be broken.
 */
using UnityEngine;

public class Game_StageInit : MonoBehaviour {
	#region 変数宣言
	public static int fldw, fldh;				//フィールドサイズ
	/// <summary>
	/// Cells are stored row by row at j * fldw + i, so fldw * fldh must fit in its 16383 entries.
	/// </summary>
	public static int[] fld = new int[16383];		//設置ブロック
	private BGParent mainBGP;					//背景オブジェクトコード
	private SoundManager soundM;				//サウンドオブジェクトコード
	private CSVReader csvCR = new CSVReader();	//csv読込オブジェクト
	#endregion

	// Use this for initialization
	void Awake () {
		//背景オブジェクト更新
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		// Both references are taken in Awake so they exist before Game_FinishJudge.Start calls
		// MapInit.
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	#region 外部制御をするメソッド
	/// <summary>
	/// ステージ初期化を行います。
	/// </summary>
	/// <param name="stage">stage.</param>
	public void MapInit(int stage) {
		MapLoad(stage);
		//設置ブロック表示
		mainBGP.ChangeScr(fldw, fldh);
		for (int j = 0; j < fldh; j++) {
			for (int i = 0; i < fldw; i++) {
				mainBGP.SetChip(i, j, fld[(j * fldw) + i], 1f, 1f, 1f);
			}
		}
		mainBGP.PrioBG(180);

		//パドル座標・反射角初期化
		Game_PadCtrl.padx = 120;
		Game_PadCtrl.padvx = 0;
		GameObject.Find("Pad").GetComponent<Game_PadCtrl>().ChangePad(1);

		//ボール初期化
		Game_BallCtrl.ballx = 72;
		Game_BallCtrl.bally = 24;
		Game_BallCtrl.balla = -45;
		Game_BallCtrl.balls =  Mathf.Min(Game_FinishJudge.loop * .75f + Mathf.FloorToInt(stage / 3) * .25f + 1.5f, 6f);

		//ブロック数取得
		Game_FinishJudge.blockc = 0;
		for (int i = 0; i < fldw * fldh; i++) {
			// Only tile values 1..6 and 13..14 count toward the clear; every other value is left
			// out.
			if ((1 <= fld[i] && fld[i] < 7) || (13 <= fld[i] && fld[i] < 15)) {
				Game_FinishJudge.blockc++;
			}
		}
	}

	/// <summary>
	/// ステージ情報を取得します。
	/// </summary>
	/// <param name="stage">stage.</param>
	public void MapLoad(int stage) {
		//ステージデータ取得
		csvCR.CSVRead("Stages/f" + (stage + 1).ToString("D2"));
		// CSV row 0 holds the width in column 1 and the height in column 2; each map row then uses
		// every third column, starting at 1.
		fldw = int.Parse(csvCR.csvDatas[0][1]);
		fldh = int.Parse(csvCR.csvDatas[0][2]);
		for (int j = 0; j < fldh; j++) {
			for (int i = 0; i < fldw; i++) {
				// Rows are flipped, so the first data row fills the top row. With fldh 20, CSV row
				// 1 (j 0) fills row 19.
				fld[((fldh - 1 - j) * fldw) + i] = int.Parse(csvCR.csvDatas[j + 1][i * 3 + 1]);
			}
		}
	}
	#endregion
}
