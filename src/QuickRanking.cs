/*
 * Keeps one object, alive across scene loads, that reads and writes records of the backend's
 * "Ranking" class and caches what it reads. Each call runs its callback once the backend answers,
 * even after an error; an error leaves the cached list or count as it was.
 */
using System;
using System.Collections.Generic;
using NCMB;
using UnityEngine;

public class QuickRanking : MonoBehaviour {
	#region 変数宣言
	public static QuickRanking Instance;		//シーンをまたいで使う実体
	public int PlayerCount;						//総プレイヤー数
	private List<NCMBObject> rankers = new List<NCMBObject>();	//上位15件
	#endregion

	void Awake () {
		// Each newly awakened instance replaces the static reference.
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	#region 外部制御をするメソッド
	//ランキング取得（スコア上位15件）
	public void FetchRanking(Action callback) {
		var _query = new NCMBQuery<NCMBObject>("Ranking");
		_query.OrderByDescending("score");
		_query.Limit = 15;
		_query.FindAsync((List<NCMBObject> objList, NCMBException e) => {
			if (e == null) {
				rankers = objList;
			}
			if (callback != null) { callback(); }
		});
	}

	//ランキングを一行ずつのテキストに
	public string GetRankingByText() {
		string _text = "";
		for (int i = 0; i < rankers.Count; i++) {
			// One line per record, for example "1. BOB : 1234"; with nothing fetched the text is
			// empty.
			_text += (i + 1) + ". " + rankers[i]["name"] + " : " + rankers[i]["score"] + "\n";
		}
		return _text;
	}

	//スコア送信
	public void SaveRanking(string name, int score, Action callback) {
		var _record = new NCMBObject("Ranking");
		_record["name"] = name;
		_record["score"] = score;
		_record.SaveAsync((NCMBException e) => {
			if (callback != null) { callback(); }
		});
	}

	//総プレイヤー数取得
	public void FetchPlayerCount(Action callback) {
		var _query = new NCMBQuery<NCMBObject>("Ranking");
		_query.CountAsync((int count, NCMBException e) => {
			if (e == null) {
				PlayerCount = count;
			}
			if (callback != null) { callback(); }
		});
	}
	#endregion
}
