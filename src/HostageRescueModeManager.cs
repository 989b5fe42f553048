using UnityEngine;

/// <summary>
/// Spawns the gangsters of a hostage-rescue round. Gameplay raises the counters during the round.
/// </summary>
public class HostageRescueModeManager : MonoBehaviour
{
	public static HostageRescueModeManager hostageRescueModeManager;
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	
	public GameObject gangsterPref;
	public int gangsterCount;
	
	void Start ()
	{
		hostageRescueModeManager = this;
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
