using UnityEngine;
using Xunit;

public class TimerTests : Scene
{
	[Fact]
	public void RunningOutOfTimeLoadsGameOver()
	{
		Host.RegisterScene("GameOver", () => new GameObject("Game Over Text"));
		Get<GlobalUpdate>(Make("Global", Vector3.zero, typeof(GlobalUpdate))).initTimer = true;
		Host.Run(PlayerData.totalTime - 1, 0.7f);
		Assert.InRange(PlayerData.timeLeft, 0.1f, 2);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(3, 0.7f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Game Over Text"));
		Assert.Null(GameObject.Find("Global"));
	}
}
