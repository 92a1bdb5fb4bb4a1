/*
 * Drives the game scene through Play. Each test sets the game scripts' static fields directly and
 * reads them back a few frames later. It checks what each block code does when hit, the angle
 * after a bounce, extra lives at scores 200 and 700, pausing from the pause button, and which
 * scene follows a stage clear.
 */
using Xunit;
using static Play;

//ゲームの規則：ブロックの種類、跳ね返り、エクステンド、ポーズ、ステージクリアの行き先
public class RuleTests
{
	[Theory]
	[InlineData(7, 0, 20, 1, 3f, 8, 0)]
	[InlineData(8, 0, 0, 2, 3f, 8, 0)]
	[InlineData(9, 0, 0, 1, 3.5f, 8, 0)]
	[InlineData(10, 0, 0, 1, 3f, 9, 0)]
	[InlineData(11, 0, 0, 0, 3f, 8, 0)]
	[InlineData(12, 0, 0, 1, 2.5f, 8, 0)]
	[InlineData(13, 14, 0, 1, 3f, 8, 0)]
	[InlineData(14, 0, 1, 1, 3f, 8, -1)]
	[InlineData(15, 15, 0, 1, 3f, 8, 0)]
	public void BlockCodesTakeTheirEffect(int code, int cell, int score, int padn, float balls, int zanki, int blocks)
	{
		Game();
		int blockc = Game_FinishJudge.blockc;
		// Row 14, column 7 of the 15-column field is cell 14*15+7 = 217, which the ball sent from
		// (120,100) at angle 90 reaches within four frames.
		Game_StageInit.fld[14 * 15 + 7] = code;
		Game_BallCtrl.ballx = 120;
		Game_BallCtrl.bally = 100;
		Game_BallCtrl.balla = 90;
		Game_BallCtrl.balls = 3;
		Run("wait 4");
		Assert.Equal(cell, Game_StageInit.fld[14 * 15 + 7]);
		Assert.Equal(score, Game_FinishJudge.score);
		Assert.Equal(padn, Game_PadCtrl.padn);
		Assert.Equal(balls, Game_BallCtrl.balls);
		Assert.Equal(zanki, Game_FinishJudge.zanki);
		Assert.Equal(blockc + blocks, Game_FinishJudge.blockc);
		Assert.Equal(-90f, Game_BallCtrl.balla);
	}

	[Theory]
	[InlineData(1f, 100f, 135f, -1, 45f)]
	[InlineData(239f, 100f, 45f, -1, 135f)]
	[InlineData(100f, 279.5f, 45f, -1, -45f)]
	[InlineData(127f, 100f, 0f, 8, 180f)]
	[InlineData(110f, -21f, -90f, -1, 140f)]
	public void BallBouncesOffWallsBlocksAndPaddle(float x, float y, float angle, int wall, float bounced)
	{
		Game();
		// Places a code-15 block at row 12 in the given column; -1 places none, so that bounce
		// comes from a wall or the paddle.
		if (wall >= 0) { Game_StageInit.fld[12 * 15 + wall] = 15; }
		Run("move 120 100");
		Game_PadCtrl.padx = 120;
		Game_BallCtrl.ballx = x;
		Game_BallCtrl.bally = y;
		Game_BallCtrl.balla = angle;
		Run("wait 1");
		Assert.Equal(bounced, Game_BallCtrl.balla);
	}

	[Fact]
	public void ExtraLivesAt200And700()
	{
		Game();
		Game_FinishJudge.score = 200;
		Run("wait 1");
		// The lives counter shows one less than zanki, so reaching 9 at score 200 reads "08".
		Assert.Equal("08", Chars("CharParent_Lives"));
		Game_FinishJudge.score = 699;
		Run("wait 1");
		Assert.Equal(9, Game_FinishJudge.zanki);
		Game_FinishJudge.score = 700;
		Run("wait 1");
		Assert.Equal(10, Game_FinishJudge.zanki);
	}

	[Fact]
	public void PauseButtonFreezesAndResumesTheBall()
	{
		Game();
		Run("click 200 344");
		float y = Game_BallCtrl.bally;
		Run("wait 10");
		Assert.Equal(y, Game_BallCtrl.bally);
		Run("click 200 344", "wait 1");
		Assert.NotEqual(y, Game_BallCtrl.bally);
	}

	[Theory]
	[InlineData(0, 14, "ending")]
	[InlineData(1, 3, "title")]
	public void StageClearAfterTheLastStageOrInStageSelectLeavesTheGame(int gamem, int stage, string scene)
	{
		Game(gamem, stage);
		Game_FinishJudge.blockc = 0;
		// With blockc at 0, the game scene stays for 280 frames and the 281st loads the next
		// scene.
		Run("wait 280");
		Assert.Equal("game", Scene);
		Run("wait 1");
		Assert.Equal(scene, Scene);
	}
}
