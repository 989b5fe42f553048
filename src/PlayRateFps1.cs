using UnityEngine;

/// <summary>
/// The rating prompt, hidden until ShowPlayRate. Its button is the "RateBtn" that OverUI handles.
/// </summary>
public class PlayRateFps1 : MonoBehaviour
{
	public GameObject qRate;
	
	public static PlayRateFps1 playRateScript;
	
	void Start ()
	{
		playRateScript = this;
		qRate.SetActive(false);
	}
	
	public void ShowPlayRate(){
		qRate.SetActive(true);
	}
}
