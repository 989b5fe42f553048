/// <summary>
/// Holds the player. The first use loads the player from the saved progress.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player = new PlayerR();
}
