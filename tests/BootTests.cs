using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		// The boot of scene 0 (RpgBootstrap) goes through its phases and loads the Title scene.
		[Fact]
		public void RootSceneBootsIntoTitle()
		{
			EngineHost.Reset();
			Host.Program.RegisterScenes();
			EngineHost.LoadFirstScene();
			for (int i = 0; i < 300 && EngineHost.CurrentScene != "Title"; i++)
				EngineHost.RunFrame();
			Assert.Equal("Title", EngineHost.CurrentScene);
		}
	}
}
