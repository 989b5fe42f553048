/// <summary>
/// The seven round modes that the menu and mode managers choose between.
/// </summary>
public enum GameMode
{
	SniperMode,
	KnifeMode,
	ZombieMode,
	CompetitiveMode,
	EliteMode,
	HostageRescue,
	BreakBomb
}
