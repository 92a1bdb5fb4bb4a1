/*
 * Runs the all-stages-clear screen: it writes two title lines, starts music and fades in. Each
 * frame it scrolls this object diagonally and waits for a click on a collider tagged
 * Button_NextLoop or Button_End. After a click, pbn holds the choice and pbc counts frames down
 * from 105. That count drives a flashing button, a fade-out at 45 and a scene load at 0.
 */
using UnityEngine;

public class Ending_ButtonCtrl : MonoBehaviour
{
	//初期化
	int pbn;
	int pbc;
	float scrx;
	float scry;

	Vector2 tp;
	Collider2D col;
	SpriteRenderer buttonSR;

	SoundManager soundM;

	//---------------------初期化
	void Start()
	{
		//---タイトル
		GameObject.Find("CharParent_AStageNC").GetComponent<CharParent>().SetText("ALL STAGE", 1.0f, 1.0f, 1.0f);
		GameObject.Find("CharParent_ClearNC").GetComponent<CharParent>().SetText("CLEAR!!", 1.0f, 1.0f, 1.0f);

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(2, 0.5f);

		//---初期化
		pbn = -1;
		pbc = 105;

		//フェードイン開始
		FadeChange.isFadeIn = true;
	}

	//---------------------ゲームループ
	void  Update ()
	{
		//座標取得
		scrx = transform.position.x;
		scry = transform.position.y;

		//---背景移動
		scrx = scrx - 0.0025f;
		scry = scry + 0.0025f;

		//画面外処理
		if(scrx <= -0.16f){scrx = 0.16f;}
		// Position wraps between -0.16 and 0.16, so the diagonal drift repeats.
		if(scry >= 0.16f){scry = -0.16f;}

		//移動
		this.transform.position = new Vector3(scrx, scry, 0);

		if(pbn == -1)
		{
			//---選択
			if(Input.GetMouseButtonDown(0))
			{
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if(col != null)
				{
					if(col.gameObject.tag == "Button_NextLoop")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();

						soundM.sePlay(1, 0.75f);
						pbn = 0;
					}
					else if(col.gameObject.tag == "Button_End")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();

						soundM.sePlay(2, 0.75f);
						pbn = 1;
					}
				}
			}
		}
		else
		{
			//---押下時エフェクト
			pbc--;
			//ちらつかせる
			if(45 < pbc)
			{
				// From frame 104 down to 46 the button turns grey when (pbc-45)%10 is 9 and white
				// when it is 4, e.g. grey at 104 and white at 99, a 10-frame cycle.
				if((pbc - 45) % 10 == 9)
				{
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				}
				else if((pbc - 45) % 10 == 4)
				{
					buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
			if(pbc == 45)
			{
				//フェードアウト開始
				FadeChange.isFadeOut = true;
			}
			if(pbc <= 0)
			{
				// Keeps the SoundManager alive across the scene load.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch(pbn)
				{
				case 0:
					//次ループへ
					Game_FinishJudge.loop += 1;
					Game_FinishJudge.stage = 0;
					Application.LoadLevel("game");
					break;
				case 1:
					//終了
					Application.LoadLevel("submit");
					break;
				}
			}
		}
	}
}
