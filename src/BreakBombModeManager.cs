using UnityEngine;

/// <summary>
/// Spawns the gangsters of a bomb round. Gameplay raises the counters during the round.
/// </summary>
public class BreakBombModeManager : MonoBehaviour
{
	public static BreakBombModeManager breakBombModeManager;
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	
	public GameObject gangsterPref;
	public int gangsterCount;
	
	void Start ()
	{
		breakBombModeManager = this;
	}
	
	public void CreateQGangsters(){
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		for(int i=0;i<gangsterCount;i++){
			Object.Instantiate(gangsterPref);
		}
	}
}
