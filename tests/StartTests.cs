/*
 * Checks that a new game starts on day one and that running the host's frames for 1f moves the
 * date to day two.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameStartsOnDayOneAndTheClockMovesItToDayTwo()
	{
		GameManager gameManager = TestGame.NewGame();
		Assert.Equal(1, gameManager.gamedata.Day);
		Assert.Equal("1세 1월 1일", TestGame.Label(gameManager, "MainPanelObj/Date_Label"));

		// Running frames for 1f advances exactly one day here, and the date label follows it.
		Host.RunFrames(gameManager, 1f);

		Assert.Equal(2, gameManager.gamedata.Day);
		Assert.Equal("1세 1월 2일", TestGame.Label(gameManager, "MainPanelObj/Date_Label"));
	}
}
