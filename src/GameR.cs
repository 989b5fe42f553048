using UnityEngine;

/// <summary>
/// The game's start and shared state. The first use creates the managers, which load the maps,
/// modes and gear from the saved progress, and loads the aim settings.
/// </summary>
public class GameR
{
	public const string GSensitivity = "G.sensitivity";
	public const string GSmoothSpeed = "G.smoothSpeed";
	
	public static MapManagerR mapManager = new MapManagerR();
	public static ModeManagerR modeManager = new ModeManagerR();
	public static GameManagerR gameManager = new GameManagerR();
	public static PropManagerR propManager = new PropManagerR();
	public static WeaponManagerR weaponManager = new WeaponManagerR();
	
	public static GameState gameState = GameState.PLAY;
	public static AsyncOperation async;
	
	public static float sensitivityValue = PreviewLabs.PlayerPrefs.GetFloat(GSensitivity, 1.0f);
	public static float smoothSpeed = PreviewLabs.PlayerPrefs.GetFloat(GSmoothSpeed, 1.0f);
	
	public static void SetGameState(GameState gs){
		gameState = gs;
	}
	
	public static void SetSensitivityValue(float sv){
		sensitivityValue = sv;
		PreviewLabs.PlayerPrefs.SetFloat(GSensitivity, sv);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void SetSmoothSpeed(float ss){
		smoothSpeed = ss;
		PreviewLabs.PlayerPrefs.SetFloat(GSmoothSpeed, ss);
		PreviewLabs.PlayerPrefs.Flush();
	}
}
