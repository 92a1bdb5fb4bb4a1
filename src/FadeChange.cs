/*
 * Fades a full-screen curtain by a counter running from 40 (closed) to 0 (open). While the static
 * flag isFadeIn or isFadeOut is set, the counter moves one step per frame and the flag clears
 * itself at the end. The alpha is the count divided by 40.
 */
using UnityEngine;

public class FadeChange : MonoBehaviour {
	#region 変数宣言
	public static bool isFadeIn, isFadeOut;		//フェードイン中、フェードアウト中
	private int fadec = 40;						//カーテンの濃さ 0～40（シーン開始時は閉じた状態）
	#endregion

	// Update is called once per frame
	void Update () {
		//フェードイン（40フレームでカーテンを上げる）
		if (isFadeIn) {
			fadec--;
			if (fadec <= 0) {
				fadec = 0;
				isFadeIn = false;
			}
		}
		//フェードアウト（40フレームでカーテンを下げる）
		else if (isFadeOut) {
			fadec++;
			if (fadec >= 40) {
				fadec = 40;
				isFadeOut = false;
			}
		}
		var _sr = GetComponent<SpriteRenderer>();
		_sr.color = new Color(_sr.color.r, _sr.color.g, _sr.color.b, fadec / 40f);
	}
}
