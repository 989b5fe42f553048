using UnityEngine;

/// <summary>
/// Spawns the gangsters of a sniper round. Gameplay raises the counters during the round.
/// </summary>
public class GangsterManagerS : MonoBehaviour
{
	public static GangsterManagerS gangsterManagerScript;
	public static int curSelectLevel = 1;
	public static int gCountKilled_DefaultMode;
	public static int headshots;
	public static float playTime;
	
	public GameObject gangsterPref;
	public int gangsterCount;
	
	void Start ()
	{
		gangsterManagerScript = this;
	}
	
	public void makeGangsters(){
		gCountKilled_DefaultMode = 0;
		headshots = 0;
		playTime = Time.time;
		for(int i=0;i<gangsterCount;i++){
			Object.Instantiate(gangsterPref);
		}
	}
}
