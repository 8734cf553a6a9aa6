using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void WalksRightOnTheGroundAndJumpsAndLands()
	{
		var player = Player(new Vector3(0, 0.5f, 0));
		var controller = Get<CharacterController>(player);
		Host.Run(0.5f);
		Input.SetAxis("Horizontal", 1);
		Host.Run(1);
		Assert.True(player.transform.position.x > 1.5f);
		Assert.True(controller.isGrounded);
		float groundY = player.transform.position.y;
		Input.SetAxis("Horizontal", 0);
		Input.SetButton("Jump", true);
		Host.Run(0.2f);
		Input.SetButton("Jump", false);
		Assert.True(player.transform.position.y > groundY + 0.5f);
		Assert.False(controller.isGrounded);
		Host.Run(1.5f);
		Assert.True(controller.isGrounded);
		Assert.Equal(groundY, player.transform.position.y, 3);
	}
}
