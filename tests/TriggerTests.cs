using UnityEngine;
using Xunit;

public class TriggerTests : Scene
{
	[Fact]
	public void WalkingIntoAnActivationTriggerTurnsItsSwitchOn()
	{
		Player(new Vector3(0, 0.5f, 0));
		var lever = Make("Switch", new Vector3(5, 3, 0), typeof(Renderer), typeof(Switch));
		var trigger = Make("Trigger", new Vector3(2, 0.5f, 0), typeof(ActivationTrigger));
		Box(trigger, Vector3.one, true);
		Get<ActivationTrigger>(trigger).targets = new[] { lever.transform };
		Host.Run(0.5f);
		Input.SetAxis("Horizontal", 1);
		Host.Run(3);
		Assert.True(Get<Switch>(lever).on);
		Assert.Equal(290, lever.transform.rotation.eulerAngles.z, 1);
	}
}
