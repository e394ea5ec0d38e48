/*
 * Checks that the splash fades its panel in, loads startMenu after its wait, and skips straight
 * there on Return.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Scene
{
	SlpashScript Splash()
	{
		UIPanel panel = Build<UIPanel>("Panel", p => p.alpha = 0f);
		return Build<SlpashScript>("Splash", s => { s.panelFade = panel; s.loadNext = "startMenu"; });
	}

	[Fact]
	public void FadesInThenMovesOnAfterWaitTime()
	{
		SlpashScript splash = Splash();
		Frames(6);
		// Six frames at 1/60 s (0.1 s) leave alpha mid-fade; the level loads only after 4 s in
		// all.
		Assert.InRange(splash.panelFade.alpha, 0.2f, 0.4f);
		Engine.Run(3.8f);
		Assert.Equal(1f, splash.panelFade.alpha);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("startMenu", Application.loadedLevelName);
		Assert.True(splash == null);
	}

	[Fact]
	public void MovesOnAtOnceAtAKeyPress()
	{
		Splash();
		Frames(2);
		Input.Press(KeyCode.Return);
		Frames(1);
		Assert.Equal("startMenu", Application.loadedLevelName);
	}
}
