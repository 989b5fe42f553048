using UnityEngine;

/// <summary>
/// The round's outcome as gameplay sets it: bWin and the coins the round earned.
/// </summary>
public class GameManagerR
{
	public bool bWin;
	public static int rewardCoins;
	public int ydCount;
	
	/// <summary>
	/// Destroys the round's effect objects, those tagged "EFFECT".
	/// </summary>
	public void ClearEffect(){
		GameObject[] effects = GameObject.FindGameObjectsWithTag("EFFECT");
		foreach(GameObject go in effects) {
			Object.Destroy(go);
		}
	}
	
	/// <summary>
	/// Counts the rounds ended.
	/// </summary>
	public void AddYDCount(){
		ydCount++;
	}
}
