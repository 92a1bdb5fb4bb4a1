/*
 * Walks every scene through the host's commands, clicking where Build places each button and
 * counting frames until the next scene loads. Records saved by one test stay in the static
 * in-memory backend for later tests. For that reason, ranking checks look at relative order or
 * single lines, not the whole text.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests
{
	[Fact]
	public void LogoFetchesTheRankingFadesAndLoadsTheTitleAtFrame240()
	{
		// Score 999999 keeps this record inside the 15 that the logo's fetch returns, whatever
		// earlier tests saved.
		new NCMB.NCMBObject("Ranking") { ["name"] = "LOGO", ["score"] = 999999 }.SaveAsync(null);
		Begin("logo");
		Assert.Contains("LOGO", QuickRanking.Instance.GetRankingByText());
		Run("wait 41");
		Assert.False(FadeChange.isFadeIn);
		// 1 + 41 + 197 = 239 frames keep the logo; the 240th loads the title.
		Run("wait 197");
		Assert.Equal("logo", Scene);
		Run("wait 1");
		Assert.Equal("title", Scene);
	}

	[Theory]
	[InlineData(200, "game", 0, 8, 0)]
	[InlineData(160, "ssel", 1, 8, 0)]
	[InlineData(120, "ranking", 5, 99, 50)]
	[InlineData(80, "stest", 5, 99, 50)]
	public void TitleButtonsLoadTheirScene105FramesAfterTheClick(int y, string scene, int gamem, int zanki, int score)
	{
		Begin("title");
		Assert.StartsWith("(C) Sample Studio 2018-", Text("Copyright"));
		// Odd values go in first, so the asserts show which buttons reset the game state and which
		// leave it.
		Game_FinishJudge.gamem = 5;
		Game_FinishJudge.zanki = 99;
		Game_FinishJudge.score = 50;
		Run("click 120 " + y, "wait 1");
		// The collider under the click point is the button just pressed; its sprite's red is 0.5
		// one frame after the click.
		Assert.Equal(.5f, Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(new Vector3(120, y, 0))).GetComponent<SpriteRenderer>().color.r);
		// Counting the click's own frame, 1 + 1 + 103 = 105 frames keep the title, and the next
		// one loads the scene.
		Run("wait 103");
		Assert.Equal("title", Scene);
		Run("wait 1");
		Assert.Equal(scene, Scene);
		Assert.Equal(gamem, Game_FinishJudge.gamem);
		Assert.Equal(zanki, Game_FinishJudge.zanki);
		Assert.Equal(score, Game_FinishJudge.score);
	}

	[Fact]
	public void NewGamePlaysStageOne()
	{
		Begin("title");
		Run("click 120 200", "wait 105", "wait 120");
		Assert.Equal(1, Game_FinishJudge.gamef);
		Assert.Equal("game_backg_5", GameObject.Find("BGChip_31_0").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(60, Game_FinishJudge.blockc);
		Run("move 60 100", "wait 10");
		Assert.Equal(60f, Game_PadCtrl.padx);
		Game_BallCtrl.ballx = 120;
		Game_BallCtrl.bally = 100;
		Game_BallCtrl.balla = 90;
		// Taken before the score changes; Assert.Same below shows the digit chip is updated in
		// place, not replaced.
		var chip = GameObject.Find("CharParent_Score").transform.GetChild(5);
		Run("wait 90");
		Assert.Equal(1, Game_FinishJudge.score);
		Assert.Equal("000001", Chars("CharParent_Score"));
		Assert.Same(chip, GameObject.Find("CharParent_Score").transform.GetChild(5));
		// The ball sent up from (120,100) clears row 28, column 7, which is cell 28*15+7 = 427 and
		// chip BGChip_28_7.
		Assert.Equal(0, Game_StageInit.fld[28 * 15 + 7]);
		Assert.Equal("game_backg_0", GameObject.Find("BGChip_28_7").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(-90f, Game_BallCtrl.balla);
	}

	[Fact]
	public void StageClearGoesOnToTheNextStage()
	{
		Game();
		Game_FinishJudge.blockc = 0;
		Run("wait 1");
		Assert.Equal("STAGE CLEAR", Chars("CharParent_StageI"));
		// 1 + 279 = 280 frames keep stage 0; the 281st moves on to stage 1, shown as STAGE 02.
		Run("wait 279");
		Assert.Equal(0, Game_FinishJudge.stage);
		Run("wait 1");
		Assert.Equal(1, Game_FinishJudge.stage);
		Assert.Equal("STAGE 02", Chars("CharParent_StageI"));
		Assert.Equal("02", Chars("CharParent_Stage"));
	}

	[Theory]
	[InlineData(0, "submit")]
	[InlineData(1, "title")]
	public void LostBallsCostLivesThenGameOver(int gamem, string scene)
	{
		Game(gamem);
		Game_FinishJudge.zanki = 2;
		// Puts the ball below the paddle heading down and gives it 32 frames to be lost.
		void Lose()
		{
			Game_BallCtrl.bally = -39;
			Game_BallCtrl.balla = -90;
			Run("wait 32");
		}
		Lose();
		Assert.Equal(1, Game_FinishJudge.zanki);
		Assert.Equal("00", Chars("CharParent_Lives"));
		Run("wait 120");
		Lose();
		Assert.Equal(0, Game_FinishJudge.zanki);
		Assert.Equal("GAME OVER", Chars("CharParent_StageI"));
		Run("wait 489");
		Assert.Equal("game", Scene);
		Run("wait 1");
		Assert.Equal(scene, Scene);
	}

	[Theory]
	[InlineData(120, 220, "game")]
	[InlineData(120, 80, "title")]
	public void StageSelectCyclesAndStarts(int x, int y, string scene)
	{
		Begin("ssel");
		// Prev from 01 wraps to 15, and two nexts pass through 01 to 02; play then starts stage
		// index 1.
		Run("click 40 220");
		Assert.Equal("15", Chars("CharParent_StageTrack"));
		Run("click 200 220", "click 200 220");
		Assert.Equal("02", Chars("CharParent_StageTrack"));
		Game_FinishJudge.stage = 9;
		Run($"click {x} {y}", "wait 105");
		Assert.Equal(scene, Scene);
		Assert.Equal(scene == "game" ? 1 : 9, Game_FinishJudge.stage);
	}

	[Fact]
	public void SoundTestPlaysAndCycles()
	{
		var log = Begin("stest");
		// Next then play starts bgm_0. Going back one track and playing stops the music, and one
		// more prev wraps to 03.
		Run("click 200 250", "click 120 250");
		Assert.EndsWith("bgm: bgm_0\n", log.ToString());
		Run("click 40 250", "click 120 250");
		Assert.EndsWith("bgm: stop\n", log.ToString());
		Run("click 40 250");
		Assert.Equal("03", Chars("CharParent_BGMTrack"));
		Run("click 40 140", "click 120 140");
		Assert.Equal("07", Chars("CharParent_SETrack"));
		Assert.EndsWith("se: se_7\n", log.ToString());
		// Two nexts from 07 wrap past the end to 01.
		Run("click 200 140", "click 200 140");
		Assert.Equal("01", Chars("CharParent_SETrack"));
		Run("click 120 60", "wait 105");
		Assert.Equal("title", Scene);
	}

	[Fact]
	public void RankingShowsBestFirstAfter46Frames()
	{
		// Start builds the logo scene, so QuickRanking.Instance exists before any record is saved.
		Host.Start();
		QuickRanking.Instance.SaveRanking("LOW", 10, null);
		QuickRanking.Instance.SaveRanking("HIGH", 90000, null);
		Begin("ranking");
		Assert.Equal("SCORE RANKING", Chars("CharParent_SimpleMNC"));
		// 1 + 44 = 45 frames leave the text empty; the 46th fills it, best score first.
		Run("wait 44");
		Assert.Equal("", Text("Game_Ranking"));
		Run("wait 1");
		var text = Text("Game_Ranking");
		Assert.True(text.IndexOf(". HIGH : 90000\n") < text.IndexOf(". LOW : 10\n"));
		Assert.StartsWith("1. ", text);
		Run("wait 1", "click 0 0", "wait 46");
		Assert.Equal("title", Scene);
	}

	[Fact]
	public void SubmitSavesNameAndScoreOnce()
	{
		Game_FinishJudge.score = 1234;
		Begin("submit");
		Assert.Equal("あなたのスコア : 001234", Text("YourScore"));
		Run("type BOB", "press NSend", "press NSend");
		// The cached list changes only on a fetch, so it is fetched again before reading. A single
		// BOB line shows the second press saved nothing.
		QuickRanking.Instance.FetchRanking(null);
		Assert.Single(QuickRanking.Instance.GetRankingByText().Split('\n'), line => line.EndsWith(". BOB : 1234"));
		Run("click 120 80", "wait 105");
		Assert.Equal("title", Scene);
	}

	[Theory]
	[InlineData(140, "game", 1, 0)]
	[InlineData(80, "submit", 0, 15)]
	public void EndingLeadsToTheNextLoopOrSubmit(int y, string scene, int loop, int stage)
	{
		Game_FinishJudge.loop = 0;
		Game_FinishJudge.stage = 15;
		Begin("ending");
		Assert.Equal("ALL STAGE", Chars("CharParent_AStageNC"));
		Assert.Equal("CLEAR!!", Chars("CharParent_ClearNC"));
		// Next Loop raises loop to 1 and restarts at stage 0; End goes to submit with the stage
		// left at 15.
		Run("click 120 " + y, "wait 105");
		Assert.Equal(scene, Scene);
		Assert.Equal(loop, Game_FinishJudge.loop);
		Assert.Equal(stage, Game_FinishJudge.stage);
	}

	[Fact]
	public void ManualReturnsToTheTitleOnAClick()
	{
		Begin("manual");
		Assert.Equal("SIMPLE MANUAL", Chars("CharParent_SimpleMNC"));
		Run("click 0 0", "wait 46");
		Assert.Equal("title", Scene);
	}

	[Fact]
	public void ScoreBoardShowsRankingAndPlayerCount()
	{
		Host.Start();
		QuickRanking.Instance.SaveRanking("BOARD", 5, null);
		// Both fetches fill the caches before the scene is built, so the board's texts can be
		// compared with them.
		QuickRanking.Instance.FetchPlayerCount(null);
		QuickRanking.Instance.FetchRanking(null);
		Begin("scoreboard");
		Assert.Equal(QuickRanking.Instance.GetRankingByText(), Text("ScoreBoard"));
		Assert.Equal("Total Player Count: " + QuickRanking.Instance.PlayerCount, Text("PlayerCounter"));
		Run("press BackToMainGame", "wait 1");
		Assert.Equal("title", Scene);
	}
}
