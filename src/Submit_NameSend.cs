/*
 * Shows the final score on the submit screen and, when NSend is called, sends the entered name
 * with that score through QuickRanking.
 */
using UnityEngine;
using UnityEngine.UI;

public class Submit_NameSend : MonoBehaviour {
	#region 変数宣言
	bool submitf;
	string playerName;

	InputField nameIF;
	Text yscoreT;
	QuickRanking rankQR;
	#endregion

	// Use this for initialization
	void Start () {
		nameIF = GameObject.Find("NameSpace").GetComponent<InputField>();
		yscoreT = GameObject.Find("YourScore").GetComponent<Text>();
		rankQR = GameObject.Find("QuickRanking").GetComponent<QuickRanking>();

		rankQR.FetchRanking(null);
		yscoreT.text = "あなたのスコア : " + Game_FinishJudge.score.ToString("D6");

		submitf = false;
	}

	public void NSend() {
		if (!submitf) {
			// submitf lets NSend send at most once per scene, so repeated presses save no
			// duplicates.
			submitf = true;
			playerName = nameIF.text;
			rankQR.SaveRanking(playerName, Game_FinishJudge.score, null);
		}
	}
}
