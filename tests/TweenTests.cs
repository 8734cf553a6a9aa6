using System;
using UnityEngine;
using Xunit;

public class TweenTests : Scene
{
	[Fact]
	public void EveryEaseStartsAtZeroAndEndsAtOne()
	{
		foreach (Ease ease in Enum.GetValues(typeof(Ease)))
		{
			Assert.Equal(0f, Interpolation.Lerp(0, ease), 4);
			Assert.Equal(1f, Interpolation.Lerp(1, ease), 4);
		}
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.None), 4);
		Assert.Equal(0.25f, Interpolation.Lerp(0.5f, Ease.InQuad), 4);
		Assert.Equal(0.75f, Interpolation.Lerp(0.5f, Ease.OutQuad), 4);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutQuad), 4);
		Assert.Equal(0.2929f, Interpolation.Lerp(0.5f, Ease.InSin), 4);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutSin), 4);
		Assert.Equal(0.234375f, Interpolation.Lerp(0.5f, Ease.InBounce), 4);
		Assert.Equal(0.765625f, Interpolation.Lerp(0.5f, Ease.OutBounce), 4);
		Assert.Equal(0.03125f, Interpolation.Lerp(0.5f, Ease.InExpo), 4);
		Assert.Equal(0.96875f, Interpolation.Lerp(0.5f, Ease.OutExpo), 4);
		Assert.Equal(0.875f, Interpolation.Lerp(0.5f, Ease.OutCubic), 4);
		Assert.Equal(-0.0877f, Interpolation.Lerp(0.5f, Ease.InBack), 4);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutBack), 4);
		Assert.Equal(0.9729f, Interpolation.Lerp(0.5f, Ease.OutElastic), 4);
	}

	[Fact]
	public void InOutElasticStaysNearItsEnds()
	{
		for (float t = 0.05f; t < 1; t += 0.05f)
			Assert.InRange(Interpolation.Lerp(t, Ease.InOutElastic), -0.5f, 1.5f);
		Assert.InRange(Interpolation.Lerp(0.9f, Ease.InOutElastic), 0.9f, 1.1f);
	}
}
