using UnityEngine;

/// <summary>
/// Plays the round's result sounds.
/// </summary>
public class GamePlayR : MonoBehaviour
{
	public AudioSource winSound;
	public AudioSource lostSound;
	
	public static GamePlayR gameSoundResPlay;
	
	void Start ()
	{
		gameSoundResPlay = this;
	}
	
	public void PlayWin(){
		winSound.Play();
	}
	
	public void PlayLost(){
		lostSound.Play();
	}
}
