using UnityEngine;
using Xunit;

public class MainMenuTests : World
{
	[Fact]
	public void PlayOpensTheEpisodeScreenAndEscapeComesBack()
	{
		Host.LoadScene(0);
		Run("wait 4", "tap Button_GoToPlay");
		Assert.Equal(Find("CameraAtEpisodSelectionScreen").transform.position, Find("SecondaryCamera").transform.position);
		Run("key Escape");
		Assert.Equal(Find("CameraAtMainScreen").transform.position, Find("SecondaryCamera").transform.position);
	}
}
