/// <summary>
/// Named values of GameControl.gameState.
/// </summary>
public static class GameState
{
	// The player has control.
	public const int STAGE = 3;
}
