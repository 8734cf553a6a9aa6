using UnityEngine;
using Xunit;

public class FruitTests : Scene
{
	[Fact]
	public void WalkingIntoAnAppleCountsItOnce()
	{
		Player(new Vector3(0, 0.5f, 0));
		var apple = Make("Apple", new Vector3(2, 0.5f, 0), typeof(Renderer), typeof(ParticleEmitter), typeof(Collectible));
		Box(apple, Vector3.one, true);
		Host.Run(0.5f);
		Input.SetAxis("Horizontal", 1);
		Host.Run(2);
		Input.SetAxis("Horizontal", -1);
		Host.Run(2);
		Assert.Equal(1, PlayerData.apples);
	}
}
