/*
 * Checks that each fade keeps its flag for 39 frames and clears it on the 40th, ending at alpha 0
 * or 1. Parallel tests are off because all tests share the one static engine and the game's static
 * state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FadeTests
{
	[Fact]
	public void FadesClearTheirFlagsAfterFortyFrames()
	{
		Engine.Build = name => new GameObject("Fade").AddComponent<SpriteRenderer>().gameObject.AddComponent<FadeChange>();
		Engine.Load("fade");
		var curtain = GameObject.Find("Fade").GetComponent<SpriteRenderer>();
		FadeChange.isFadeIn = true;
		for (int i = 0; i < 39; i++) { Engine.Frame(); }
		Assert.True(FadeChange.isFadeIn);
		Engine.Frame();
		Assert.False(FadeChange.isFadeIn);
		Assert.Equal(0f, curtain.color.a);
		FadeChange.isFadeOut = true;
		for (int i = 0; i < 39; i++) { Engine.Frame(); }
		Assert.True(FadeChange.isFadeOut);
		Engine.Frame();
		Assert.False(FadeChange.isFadeOut);
		Assert.Equal(1f, curtain.color.a);
	}
}
