using UnityEngine;

/// <summary>
/// Spawns the gangsters and zombies of an elite round. Gameplay raises the counters during the
/// round.
/// </summary>
public class EliteQModeManager : MonoBehaviour
{
	public static EliteQModeManager eliteQModeManager;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	
	public GameObject gangsterPref;
	public GameObject zombiePref;
	public int gangsterCount;
	public int zombieCount;
	
	void Start ()
	{
		eliteQModeManager = this;
	}
	
	public void CreateQGAndZ(){
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		for(int i=0;i<gangsterCount;i++){
			Object.Instantiate(gangsterPref);
		}
		for(int i=0;i<zombieCount;i++){
			Object.Instantiate(zombiePref);
		}
	}
}
