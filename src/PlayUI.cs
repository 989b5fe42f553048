/*
 * Registers itself as playUIScript on Start, then shows or hides the in-round panel qPlay when
 * asked.
 */
using UnityEngine;

/// <summary>
/// The in-round panel.
/// </summary>
public class PlayUI : MonoBehaviour
{
	public GameObject qPlay;
	
	public static PlayUI playUIScript;
	
	void Start ()
	{
		playUIScript = this;
	}
	
	public void ShowPlay(bool show){
		qPlay.SetActive(show);
	}
}
