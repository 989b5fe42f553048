using Xunit;

public class StartTests
{
	[Fact]
	public void FirstUseCreatesTheManagersAndLoadsTheMaps()
	{
		Assert.Equal(5, GameR.mapManager.maps.Count);
		Assert.Equal("Hot Desert", GameR.mapManager.GetCurMap().getName());
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.Equal(1234 + 1111109877, PlayerRManager.player.coins);
	}
}
