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
			Assert.True(Game.WaitFor("scene_splash1", 60));
			Assert.True(Game.WaitFor("scene_cinematic1", 600));
			Assert.True(Game.WaitFor("scene_title", 2000));
		}
	}
}
