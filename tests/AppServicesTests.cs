using UnityEngine;
using Xunit;

public class AppServicesTests
{
	public AppServicesTests() { Host.Reset(); }

	[Fact]
	public void LogoCountsLaunchesGivesFirstCashAndLoadsNextLevelAfterFourSeconds()
	{
		bool level1 = false;
		Host.AddScene(1, "Menu", () => level1 = true);
		Host.Build(() => new GameObject("Logo").AddComponent<LogoScene>());
		Host.Run(3.9f);
		Assert.Equal(1, PlayerPrefs.GetInt("firstTimePlayed"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalCash"));
		Assert.False(level1);
		Host.Run(0.2f);
		Assert.True(level1);
		Assert.Equal(1, Application.loadedLevel);

		Host.Build(() => new GameObject("Logo").AddComponent<LogoScene>());
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("firstTimePlayed"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalCash"));
	}
}
