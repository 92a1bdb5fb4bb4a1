/*
 * Loads a text asset from Resources and stores each line split on commas into csvDatas, replacing
 * earlier contents; commas inside quotes are not treated specially.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVReader : MonoBehaviour
{
	public List<string[]> csvDatas = new List<string[]>();

	//---------------------初期化
	//CSV読み込み
	public void CSVRead(string FileName)
	{
		csvDatas.Clear();

		//Resources下の指定のCSVを開く
		var dataFile = Resources.Load(FileName) as TextAsset;

		//StringReaderにテキストファイルの内容を渡す
		var st = new StringReader(dataFile.text);

		//txtの最後まで1行ずつ読み込み
		while(st.Peek() > -1)
		{
			//一行ずつ読み込む
			string line = st.ReadLine();

			//カンマ区切りで一つずつ読み込んでリストに追加
			csvDatas.Add(line.Split(','));
		}
	}
}
