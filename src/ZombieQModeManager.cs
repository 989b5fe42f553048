using UnityEngine;

/// <summary>
/// Spawns the zombies of a zombie round. Gameplay raises the counters during the round.
/// </summary>
public class ZombieQModeManager : MonoBehaviour
{
	public static ZombieQModeManager zombieQModeManager;
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	
	public GameObject zombiePref;
	public int zombieCount;
	
	void Start ()
	{
		zombieQModeManager = this;
	}
	
	public void CreateQZombies(){
		killedCount = 0;
		headshots = 0;
		playTime = Time.time;
		for(int i=0;i<zombieCount;i++){
			Object.Instantiate(zombiePref);
		}
	}
}
