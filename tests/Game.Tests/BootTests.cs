using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BootTests : WorldTest
	{
		[Fact]
		public void BootReachesTheTitleThroughSplashAndIntro()
		{
			// The game data's music source is a live one of its own, kept with it across loads.
			Assert.Same(Data.audio, Data.audioPlayer);
			Assert.True(Game.WaitFor("scene_splash1", 60));
			Assert.True(Game.WaitFor("scene_cinematic1", 600));
			Assert.True(Game.WaitFor("scene_title", 2000));
		}

		[Fact]
		public void ATapSkipsTheIntro()
		{
			Assert.True(Game.WaitFor("scene_cinematic1", 600));
			Game.Tap(480, 320);
			// Unskipped, the intro runs about 760 frames; the tap leaves the first panel's time and the fade.
			Assert.True(Game.WaitFor("scene_title", 200));
		}
	}
}
