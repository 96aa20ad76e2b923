/*
 * From an empty save, Play reaches the level map and shows its 25 level entries.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void PlayOpensTheLevelMapWithItsButtons()
	{
		using var game = new Game();
		game.Run("click UIGameStart button_play", "wait 1.5");
		Assert.Equal("GameSelectLevel", game.Scene);
		Assert.Equal(25, game.Count("Level"));
	}
}
