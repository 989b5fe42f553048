using UnityEngine;

/// <summary>
/// Spawns the gangsters of a competitive or knife round. Gameplay raises the counters during the round.
/// </summary>
public class GangsterQModeManager : MonoBehaviour
{
	public static GangsterQModeManager gangsterQModeManager;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	
	public GameObject gangsterPref;
	public int gangsterCount;
	
	void Start ()
	{
		gangsterQModeManager = this;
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
