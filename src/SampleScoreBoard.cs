/*
 * Shows the ranking text from QuickRanking on start, fills the player counter once
 * FetchPlayerCount calls back, and BackToMainGame loads the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SampleScoreBoard : MonoBehaviour {
	public Text scoreBoardText;
	public Text playerCounter;

	// Use this for initialization
	void Start () {
		scoreBoardText.text = QuickRanking.Instance.GetRankingByText ();
		QuickRanking.Instance.FetchPlayerCount (SetPlayerCounter);
	}

	void SetPlayerCounter () {
		playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount.ToString ();
	}
	public void BackToMainGame () {
		SceneManager.LoadScene ("title");
	}
}
