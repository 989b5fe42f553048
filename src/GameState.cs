/// <summary>
/// The four values GameR.gameState takes; it starts as PLAY.
/// </summary>
public enum GameState
{
	PLAY,
	PAUSE,
	QGAMEOVER,
	PROGRESS
}
