/*
 * Moves the ball in field units, 240 wide and 280 high with y up, while Game_FinishJudge.gamef is
 * 1 and no pause is set. Position, angle in degrees and per-frame speed are public statics. Each
 * frame Update tests the next step against the bottom, walls and pad, and HitBlock checks and
 * clears cells in the field grid. Then the step is taken and mapped to world space. Clearing cells
 * also updates score, zanki, pad and speed through the shared objects.
 */
using UnityEngine;

public class Game_BallCtrl : MonoBehaviour
{
	//初期化
	public static float ballx;
	public static float bally;
	public static float balla;
	public static float balls;

	Collider2D col;

	BGParent mainBGP;
	Game_FinishJudge bgFJ;
	Game_PadCtrl padPC;

	SoundManager soundM;

	//---------------------初期化
	void Start ()
	{
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();
		padPC = GameObject.Find("Pad").GetComponent<Game_PadCtrl>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	//---------------------ゲームループ
	void Update ()
	{
		if(2 <= Game_FinishJudge.gamef || Game_FinishJudge.pausef)
		{
			return;
		}

		//---動き
		if(Game_FinishJudge.gamef == 1)
		{
			//ボール消失判定
			if(bally + balls * Mathf.Sin(balla * Mathf.Deg2Rad) < -40)
			{
				soundM.sePlay(7, 0.75f);

				Game_FinishJudge.gamef = 3;
				Game_FinishJudge.clearc = 30;
			}
			//上壁あたり判定
			if(bally + balls * Mathf.Sin(balla * Mathf.Deg2Rad) > 280)
			{
				soundM.sePlay(4, 0.75f);

				bally = 280;
				balla = -balla;
			}
			//左壁あたり判定
			if(ballx + balls * Mathf.Cos(balla * Mathf.Deg2Rad) < 0)
			{
				soundM.sePlay(4, 0.75f);

				ballx = 0;
				// Subtracting the angle from 180 mirrors horizontal travel: 30 degrees becomes
				// 150.
				balla = -(balla - 90) + 90;
			}
			//右壁あたり判定
			if(ballx + balls * Mathf.Cos(balla * Mathf.Deg2Rad) > 240)
			{
				soundM.sePlay(4, 0.75f);

				ballx = 240;
				balla = -(balla - 90) + 90;
			}
			//パッドあたり判定
			col = Physics2D.OverlapPoint(new Vector2((ballx - 120) / 100, (bally - 160) / 100));
			if(col != null)
			{
				if(col.gameObject.tag == "Pad")
				{
					soundM.sePlay(4, 0.75f);

					bally = -20;
					// Integer division gives a factor of 10, 5 or 3 for padn 0, 1 or 2; with padn
					// 0 and padx 8 above ballx, the angle is 10*8+90 = 170.
					balla = 170 / ((Game_PadCtrl.padn + 1) * 16) * (Game_PadCtrl.padx - ballx) + 90;
				}
			}
			//ブロック当たり判定
			HitBlock();

			//移動
			ballx += balls * Mathf.Cos(balla * Mathf.Deg2Rad);
			bally += balls * Mathf.Sin(balla * Mathf.Deg2Rad);
		}

		//---スプライト座標
		this.transform.position = new Vector3((ballx - 120) / 100, (bally - 160) / 100, 0);
	}

	//---------------------サブルーチン
	//ブロック当たり判定
	void HitBlock()
	{
		float ballx1 = ballx;
		float bally1 = bally;
		float ballx2 = ballx + balls * Mathf.Cos(balla * Mathf.Deg2Rad);
		float bally2 = bally + balls * Mathf.Sin(balla * Mathf.Deg2Rad);

		//オーバーフロー対策
		if(bally1 < 0 || bally2 < 0){return;}
		bally1 = Mathf.Min(bally1, 279);
		bally2 = Mathf.Min(bally2, 279);
		ballx1 = Mathf.Min(Mathf.Max(0, ballx1), 239);
		ballx2 = Mathf.Min(Mathf.Max(0, ballx2), 239);

		//トレース
		int[] hit = {Game_StageInit.fld[Mathf.FloorToInt(bally2 / 8) * Game_StageInit.fldw + Mathf.FloorToInt(ballx1 / 16)], Game_StageInit.fld[Mathf.FloorToInt(bally1 / 8) * Game_StageInit.fldw + Mathf.FloorToInt(ballx2 / 16)]};

		//ブロックの破壊
		EraseBlock(ballx1, bally2);
		EraseBlock(ballx2, bally1);

		//ブロック当たり
		if(hit[0] != 0 && Mathf.Sin(balla * Mathf.Deg2Rad) < 0)
		{
			// Moving down, y snaps up to a multiple of 8, e.g. 37 becomes 40, the top of the cell
			// that was hit.
			bally = Mathf.Ceil(bally2 / 8) * 8;
			balla = -balla;
		}
		else if(hit[0] != 0 && Mathf.Sin(balla * Mathf.Deg2Rad) > 0)
		{
			bally = Mathf.Floor(bally2 / 8) * 8;
			balla = -balla;
		}
		// Cosine keeps its sign when the angle was negated above, so this test still sees the
		// original horizontal direction.
		if(hit[1] != 0 && Mathf.Cos(balla * Mathf.Deg2Rad) < 0)
		{
			ballx = Mathf.Ceil(ballx2 / 16) * 16;
			balla = -(balla - 90) + 90;
		}
		else if(hit[1] != 0 && Mathf.Cos(balla * Mathf.Deg2Rad) > 0)
		{
			ballx = Mathf.Floor(ballx2 / 16) * 16;
			balla = -(balla - 90) + 90;
		}
	}

	//ブロックの破壊
	void EraseBlock(float x, float y)
	{
		// Cell codes: 1–6 and 14 lower blockc and add 1 to score; 7 adds 20; 8 and 11 call
		// ChangePad with 2 or 0; 9 and 12 change speed within 1.5–6; 10 adds 1 to zanki; 13
		// becomes 14; 15 only plays a sound and stays. Every other cleared cell becomes 0 in both
		// fld and the background.
		switch(Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)])
		{
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 14:
			soundM.sePlay(5, 0.75f);

			Game_FinishJudge.blockc--;
			Game_FinishJudge.score += 1;
			bgFJ.DrawScore(Game_FinishJudge.score);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 7:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			Game_FinishJudge.score += 20;
			bgFJ.DrawScore(Game_FinishJudge.score);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 8:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			padPC.ChangePad(2);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 9:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			balls = Mathf.Min(balls + 0.5f, 6.0f);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 10:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			Game_FinishJudge.zanki += 1;
			bgFJ.DrawZanki(Game_FinishJudge.zanki);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 11:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			padPC.ChangePad(0);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 12:
			soundM.sePlay(5, 0.75f);
			soundM.sePlay(6, 0.75f);

			balls = Mathf.Max(balls - 0.5f, 1.5f);
			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 0;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 0, 1.0f, 1.0f, 1.0f);
			break;
		case 13:
			soundM.sePlay(5, 0.75f);

			Game_StageInit.fld[Mathf.FloorToInt(y / 8) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16)] = 14;
			mainBGP.SetChip(Mathf.FloorToInt(x / 16), Mathf.FloorToInt(y / 8), 14, 1.0f, 1.0f, 1.0f);
			break;
		case 15:
			soundM.sePlay(4, 0.75f);
			break;
		}
	}
}
