/*
 * Runs the pause menu. ShowQPause saves the current game state, switches to PAUSE, loads the
 * sensitivity and smoothing values into their sliders and freezes time. The slider callbacks write
 * new values back to GameR, and Resume applies them and restores the saved state. Exit loads
 * LScene asynchronously and holds activation until OnGUI sees progress reach 0.9.
 */
using UnityEngine;
using System.Collections;

public class PauseUI : MonoBehaviour 
{
	public GameObject qPause;
	/// <summary>
	/// State from before the pause, restored by Resume.
	/// </summary>
	private GameState preState;
	
	public UISlider sensitivity;	
	public UISlider smoothSpeedSlider;
	
	public UILabel sensitivityValue;
	public UILabel smoothSpeedLabel;
	
	public TweenScale ts;
	
	public static PauseUI pauseUIScript;
	
	public static string LScene = "UI2";
	public UISlider slider;
	
	// Use this for initialization
	void Start () 
	{
		pauseUIScript = this;
		
		qPause.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}	
	
	public void ShowQPause()
	{

		AdVedioCallBack.Instance.stratPauseTimer();
		Adunion4Unity.Instance.ShowBanner("8");
		Debug.Log("+++ Game Paused");

		ts.ResetToBeginning();
		ts.PlayForward();
		
		preState = GameR.gameState;
		GameR.SetGameState(GameState.PAUSE);
		
		// Slider position is value * 0.5 - 0.1, the inverse of SensitivityChange. Example: 1.0
		// gives 0.4.
		sensitivity.value = (GameR.sensitivityValue * 0.5f) - 0.1f;
		sensitivityValue.text = string.Empty + GameR.sensitivityValue;
		
		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = string.Empty + GameR.smoothSpeed;
		
		qPause.SetActiveRecursively(true);

		slider.gameObject.SetActive(false);
		
		Ads.ads.showAllAds();

		// timeScale 0 stops scaled time, including Invoke timers, until Resume or Exit sets it
		// back to 1.
		Time.timeScale = 0;
	}
	
	public void SensitivityChange()
	{
		// Slider 0 to 1 maps to 0.2 to 2.2; for example, 0.4 gives 1.0.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2.0f;
		sensitivityValue.text = GameR.sensitivityValue.ToString("0.00");
	}
	
	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2.0f;
		smoothSpeedLabel.text = GameR.smoothSpeed.ToString("0.00");
	}
	
	public void PauseBtnResponse()
	{
		if(GameR.gameState == GameState.PROGRESS)
			return;		
		
		string btnname = BtnClick.btnname;
		
		if("Resume".Equals(btnname))
		{
			Time.timeScale = 1;
			AdVedioCallBack.Instance.stopPauseTimer();
			Adunion4Unity.Instance.CloseBanner();
			qPause.SetActiveRecursively(false);
			
			GameR.SetSensitivityValue(GameR.sensitivityValue);
			GameR.SetSmoothSpeed(GameR.smoothSpeed);
			
			PlayUI.playUIScript.ShowPlay(true);
			GameR.SetGameState(preState);
		}
		else if("Exit".Equals(btnname))
		{
			Ads.ads.displayAdmob();
			AdVedioCallBack.Instance.stopPauseTimer();

			StartCoroutine(loadScene());

			ShowProgressUI();
			
			// Restored so the scaled-time Invoke of CompleteSlider in OnGUI can fire. At 0 the
			// held load would never be released.
			Time.timeScale = 1;

			GameR.gameManager.AddYDCount();
		}
		else if("More".Equals(btnname))
		{
			UnityAds.unityads.ShowAds();
		}
		else if("FreeCoins".Equals(btnname))
		{
			Debug.Log("+++FreeCoinBtnInPause Onclick");
			Adunion4Unity.Instance.ShowVideoAd("22");
			UnityAds.unityads.ShowRewordAds();
		}
		else if("Game1".Equals(btnname))
		{
			U3dCallAndroid.OpenDownload("com.example.otherapp");
		}		
	}

	IEnumerator loadScene(){
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;		
	}

	void OnGUI()
	{
		if(GameR.gameState == GameState.PROGRESS){
			slider.value = GameR.async.progress;
			if(GameR.async.progress >= 0.9f || GameR.async.isDone)
			{
				Invoke("CompleteSlider", 0.1f);
				slider.value = 1.0f;
			}
		}
		
	}
	
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}
	
	public void ShowProgressUI()
	{
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
