/*
 * Moves the paddle toward the pointer each frame while gamef is below 2 and the game is not
 * paused, and toggles pause when the pause button is clicked during play. Position is kept in the
 * static padx in field units from 0 to 240, and world x is (padx - 120) / 100. ChangePad sets the
 * sprite and collider width from the width number padn.
 */
using UnityEngine;

public class Game_PadCtrl : MonoBehaviour {
	#region 変数宣言
	public static float	padx,					//パドルX座標
						padvx;					//パドルX速度
	public static int padn;						//パドル幅番号
	public Sprite[] Chr;						//パドルスプライト
	private Vector2 tp;							//クリックスクリーン座標
	private Collider2D col;
	private SoundManager soundM;				//サウンドオブジェクトコード
	#endregion

	// Use this for initialization
	void Start () {
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	// Update is called once per frame
	void Update () {
		//ゲーム動作中処理
		if (Game_FinishJudge.gamef == 1) {
			//ポーズフラグ処理
			if (Input.GetMouseButtonDown(0)) {
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if (col != null && col.gameObject.tag == "Button_Pause") {
					soundM.sePlay(3, .75f);
					Game_FinishJudge.pausef = !Game_FinishJudge.pausef;
				}
			}
		}
		
		//通常時処理
		if (Game_FinishJudge.gamef < 2 && !Game_FinishJudge.pausef) {
			tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The target is the pointer's world x times 100 in field units, and each step is
			// clamped to ±6. A pointer at 0.3 gives a target of 150, so from padx 120 the paddle
			// moves 6, not 30.
			padvx = Mathf.Max(-6f, Mathf.Min((tp.x * 100f) - (padx - 120), 6f));
			padx += padvx;

			// The half-width is (padn + 1) * 8, so with padn 1 padx stays within 16..224 and the
			// paddle never leaves the field.
			if (padx < (padn + 1) * 8) { padx = (padn + 1) * 8; }
			if (padx > 240 - (padn + 1) * 8) { padx = 240 - (padn + 1) * 8; }

			transform.position = new Vector3((padx - 120) / 100f, -1.82f, 0f);
		}
	}

	public void ChangePad(int num) {
		padn = num;
		GetComponent<SpriteRenderer>().sprite = Chr[num];
		// The collider is (num + 1) * 16 wide, twice the half-width used for clamping in Update.
		GetComponent<BoxCollider2D>().size = new Vector2((num + 1) * 16, 6f);
	}
}
