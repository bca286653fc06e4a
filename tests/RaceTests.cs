using UnityEngine;
using Xunit;

public class RaceTests : Race
{
	[Fact]
	public void GamestateOneRunsTheCountdownThenStartsEveryCar()
	{
		MainScript.setGamestateViaCode(1);
		Engine.Run(0.5f);
		Assert.True(follow.l1.activeSelf);
		Assert.False(follow.l2.activeSelf || follow.l3.activeSelf);
		Assert.True(follow.cam2.enabled);
		Assert.False(follow.GetComponent<Camera>().enabled);
		Engine.Run(1);
		Assert.True(follow.cam3.enabled && !follow.cam2.enabled);
		Engine.Run(2);
		Assert.True(follow.l2.activeSelf);
		Assert.True(follow.GetComponent<Camera>().enabled && !follow.cam3.enabled);
		Engine.Run(0.96f);
		Assert.True(follow.l3.activeSelf);
		Assert.Equal(1f, follow.startgoal.pitch);
		Assert.All(opponents, p => Assert.False(p.wheelF.useMotor));
		Assert.Equal("00 : 00 : 000", timeText.text);

		Engine.Run(0.1f);
		Assert.All(opponents, p => Assert.Equal(-800, p.wheelF.motor.motorSpeed));
		Engine.Run(0.5f);
		Assert.NotEqual("00 : 00 : 000", timeText.text);
		Engine.Run(2);
		Assert.False(follow.allLights.activeSelf);
	}
}
