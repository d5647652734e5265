using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void MenuLoads() {
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainScreen");
		Host.Run(1);
		Assert.True(GameObject.Find("Manager"));
		Host.Tap("BowlingGame");
		Assert.Equal("Bowling", Application.loadedLevelName);
	}
}
