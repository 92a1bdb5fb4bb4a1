/*
 * Helpers over the host for tests. Begin captures console output and starts a scene. Tests then
 * send the same commands standard input would and read results back from scene objects and static
 * fields.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

//テスト用：ホストのシーンを動かし、画面を読む
static class Play
{
	public static void Run(params string[] commands)
	{
		foreach (var c in commands) { Host.Run(c); }
	}

	public static StringWriter Begin(string scene)
	{
		var log = new StringWriter();
		Console.SetOut(log);
		// The flags are static and outlive a test, so a fade left running would carry into the
		// next one.
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		// Re-registers assets and loads the logo first; the load then removes the logo's unkept
		// objects.
		Host.Start();
		Run("load " + scene, "wait 1");
		return log;
	}

	//New Gameと同じ状態でゲームを始め、プレイ開始まで進める
	public static void Game(int gamem = 0, int stage = 0)
	{
		Game_FinishJudge.gamem = gamem;
		Game_FinishJudge.stage = stage;
		Game_FinishJudge.loop = Game_FinishJudge.score = 0;
		Game_FinishJudge.zanki = 8;
		Game_FinishJudge.extends = 200;
		Begin("game");
		Run("wait 119");
	}

	public static string Scene => SceneManager.GetActiveScene().name;

	//フォントチップのスプライトから文字列へ（ASCII部分のみ）
	public static string Chars(string name)
	{
		return string.Concat(GameObject.Find(name).transform.Cast<Transform>()
			.Select(c => (char)(int.Parse(c.GetComponent<SpriteRenderer>().sprite.name.Substring(5)) + 32)));
	}

	public static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
}
