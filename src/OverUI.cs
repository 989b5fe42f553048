/*
 * Drives the end-of-round result panel. ShowGameOver sets the game-over state, records a newly
 * unlocked level on a win and wears down the selected armor and gloves. One second later ShowQOver
 * fills in that mode's kills, headshots, time and coin reward, credits the coins, saves star
 * ratings and, on a win, advances the mode's level counter. Panel buttons go through
 * ResponseQOverBtn: Restart and Next Level reload the current scene, and Menu starts an async load
 * of LScene. While the state is PROGRESS, OnGUI feeds load progress into the slider and
 * CompleteSlider lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OverUI : MonoBehaviour 
{
	/// <summary>
	/// Root of the result panel; hidden in Start and shown by ShowQOver.
	/// </summary>
	public GameObject qOver;
	public UILabel kills;
    public UILabel headShots;
	public UILabel time;
	public UILabel reward;
	public GameObject levelObj;	
	public UILabel level;
	public GameObject nextLevelBtn;
	/// <summary>
	/// Set false when the panel opens and true by ShowCBtn once the star animation has had its
	/// time.
	/// </summary>
	private bool btnEnable = false;
	public UILabel result;
	public UILabel mode;

	/// <summary>
	/// Assigned in Start so other scripts can reach this instance through the class.
	/// </summary>
	public static OverUI overUIScript;

	private GameObject go1;
	private GameObject go2;
	private GameObject go3;

	public GameObject[] starsParent;
	/// <summary>
	/// Indexed 0 to 2 by star1, star2, star3 and ClearAllStars, so the array needs at least three
	/// entries.
	/// </summary>
	public GameObject[] stars;
	public GameObject starBg;

	/// <summary>
	/// Scene loaded asynchronously when Menu is pressed.
	/// </summary>
	public static string LScene = "UI2";
	/// <summary>
	/// Shows scene-load progress; hidden when the panel opens and shown again only by
	/// ShowProgressUI.
	/// </summary>
	public UISlider slider;
	
	// Use this for initialization
	void Start () 
	{
		qOver.SetActive(false);
		overUIScript = this;
	}
	private void ClearAllStars(){
		stars[0].SetActive(false);
		stars[1].SetActive(false);
		stars[2].SetActive(false);
	}


	/// <summary>
	/// star1, star2, star3 and ShowCBtn are called by name through Invoke in ShowQOver, so renaming
	/// one stops it being called without any compile error.
	/// </summary>
	public void star1(){
		stars[0].SetActive(true);		
	}
	public void star2(){
		stars[1].SetActive(true);		
	}
	public void star3(){
		stars[2].SetActive(true);		
	}

	/// <summary>
	/// With allowSceneActivation false, Unity holds the load at progress 0.9 without switching
	/// scenes; OnGUI waits for that point and CompleteSlider releases it. The operation is kept in
	/// GameR.async so both can reach it.
	/// </summary>
	IEnumerator loadScene(){
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;		
	}

	// Update is called once per frame
	void Update () 
	{	
	}	
	
	
	public void ResponseQOverBtn()
	{
		// Ignores every button once a scene load has started, so further clicks cannot start
		// another load or reload.
		if(GameR.gameState == GameState.PROGRESS)
			return;	
		
		// The pressed button is identified by the name stored in BtnClick.btnname, so each case
		// must match a button name exactly.
		string btnname = BtnClick.btnname;
		
		switch(btnname)
		{
			case "RestartBtn":
				// Health is set back to full before the current scene is reloaded.
				PlayerRManager.player.blood = 100;
				qOver.SetActive(false);
				// On a win, ShowQOver has already advanced the level counter for these four
				// modes. Stepping it back makes Restart replay the level just played.
				if(GameR.gameManager.bWin){
					switch(GameR.modeManager.curMode){
						case GameMode.SniperMode:
							GangsterManagerS.curSelectLevel--;
							break;
						case GameMode.HostageRescue:
							HostageRescueModeManager.curSelectLevel--;
							break;
						case GameMode.BreakBomb:
							BreakBombModeManager.curSelectLevel--;
							break;
						case GameMode.ZombieMode:
							ZombieQModeManager.curSelectLevel--;
							break;
					}
				}				
				Application.LoadLevel(Application.loadedLevel);				
				break;
			case "MenuBtn":
				Ads.ads.displayAdmob();		
				Adunion4Unity.Instance.ShowBanner("8");
				Debug.Log("+++OnMenuBtn Click");
				// Stars are hidden, then ShowProgressUI switches to PROGRESS, which blocks further
				// clicks and starts the slider updates in OnGUI.
				ClearAllStars();
   				StartCoroutine(loadScene());
				ShowProgressUI();
				break;

			// No counter change here: on a win ShowQOver has already incremented the level, so
			// reloading the same scene plays the next one. Example: winning level 4 leaves
			// curSelectLevel at 5, and this reload plays level 5.
			case "NextLevelBtn":
				PlayerRManager.player.blood = 100;
				qOver.SetActive(false);
				Application.LoadLevel(Application.loadedLevel);
				break;
				
		case "RateBtn":
			U3dCallAndroid.rateGame();
			break;
		case "ShareBtn":
			U3dCallAndroid.ShareOther();
			break;
		case "RankBtn":
			// Passes the sniper level stored for map index curMapIndex-1 together with curMapIndex
			// itself.
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1),
			                                         GameR.mapManager.curMapIndex);
			break;	
		case "MoreBtn":
			UnityAds.unityads.ShowAds();
			break;
			
		case "FreeCoins":
			Adunion4Unity.Instance.ShowVideoAd("21");
			UnityAds.unityads.ShowRewordAds();
			Debug.Log("+++ FreeCoinInOverUI OnClick");
			break;
		case "Game1":
			U3dCallAndroid.OpenDownload("com.example.otherapp");
			break;
		}
	}
	
	/// <summary>
	/// Runs one second after ShowGameOver through Invoke. For the level-based modes the level label
	/// is written before curSelectLevel is incremented, so it shows the level just played.
	/// </summary>
	private void ShowQOver()
	{
		QDT.qdt.ShowResult(false, false);
		btnEnable = false;
        ClearAllStars();
        GameR.gameManager.ClearEffect();
        qOver.SetActive(true);

		// Hides the load slider, which only ShowProgressUI shows again.
		slider.gameObject.SetActive(false);

        if(GameR.gameManager.bWin)
        {
			GamePlayR.gameSoundResPlay.PlayWin();

			// Only the star background is shown now; the stars themselves appear later through
			// Invoke.
			starBg.SetActive(true);
        }
        else
        {
			GamePlayR.gameSoundResPlay.PlayLost();
			
			starBg.SetActive(false);
        }

		// Adds GangsterManagerS.gCountKilled_DefaultMode to the player's kill count whatever the
		// current mode is.
		PlayerRManager.player.addKillCount(GangsterManagerS.gCountKilled_DefaultMode);

		PlayerR player = null;

		switch(GameR.modeManager.curMode)
		{
		case GameMode.SniperMode:
			
			kills.text = string.Empty + GangsterManagerS.gCountKilled_DefaultMode;
            headShots.text = string.Empty + GangsterManagerS.headshots;
			// Elapsed seconds since the round's playTime, truncated toward zero: 42.9 shows as 42.
			time.text = string.Empty + (int)(Time.time-GangsterManagerS.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);
			
			player = PlayerRManager.player;
			
			// Coins are credited when the panel opens, one second after the game over.
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			
			level.text = "L" + GangsterManagerS.curSelectLevel;
			
			// Incremented after the label is written and after ShowGameOver's unlock check, so
			// both use the level that was played.
			if(GameR.gameManager.bWin)
				GangsterManagerS.curSelectLevel++;
			
			break;
			
		case GameMode.CompetitiveMode:
		case GameMode.KnifeMode:
			
			kills.text = string.Empty + GangsterQModeManager.killedCount;
            headShots.text = string.Empty + GangsterQModeManager.headshots;
            time.text = string.Empty + (int)(Time.time-GangsterQModeManager.playTime);

			int coinsReward = GameManagerR.rewardCoins;
            if(GameR.modeManager.curMode == GameMode.CompetitiveMode)
			{
                reward.text = string.Empty + coinsReward;
                
                PlayerRManager.player.setCTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}
			else if(GameR.modeManager.curMode == GameMode.SniperMode)
			{
				reward.text = string.Empty + coinsReward;
                
                PlayerRManager.player.setSTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}
			else if(GameR.modeManager.curMode == GameMode.KnifeMode)
			{
				reward.text = string.Empty + coinsReward;
                
                PlayerRManager.player.setKTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}
			
			// These modes show no level label.
			levelObj.SetActive(false);

			PlayerRManager.player.setCoins(PlayerRManager.player.coins + coinsReward);

			if(GameR.gameManager.bWin)
			{
				player = PlayerRManager.player;

				// Hit ratio sets the stars: above 0.7 gives three, above 0.5 up to 0.7 gives two,
				// anything lower gives one. Example: 8 hits from 10 shots is 0.8, so the stars
				// appear at 1, 2 and 3 seconds and ShowCBtn runs at 4.
				float score = (float)player.shoothited / player.shootCount;
				
				if(score > 0.7f)
				{
					Invoke("star1", 1.0f);
					Invoke("star2", 2.0f);
					Invoke("star3", 3.0f);
					Invoke("ShowCBtn", 4.0f);
				}
				else if(score <= 0.7f && score > 0.5f)
				{
					Invoke("star1", 1.0f);
					Invoke("star2", 2.0f);
					Invoke("ShowCBtn", 3.0f);
				}
				else
				{
					Invoke("star1", 1.0f);
					Invoke("ShowCBtn", 2.0f);
				}
			}
			else
			{
				// A loss shows no stars and enables the buttons after one second.
				Invoke("ShowCBtn", 1.0f);
			}
			
			break;
			
		case GameMode.ZombieMode:
			
			kills.text = string.Empty + ZombieQModeManager.killedCount;
            headShots.text = string.Empty + ZombieQModeManager.headshots;
            time.text = string.Empty + (int)(Time.time-ZombieQModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;

			levelObj.SetActive(true);
			
			player = PlayerRManager.player;

			player.setCoins(player.coins + GameManagerR.rewardCoins);
			
			// Zombie levels are labelled with a colon, unlike the other modes.
			level.text = "L:" + ZombieQModeManager.curSelectLevel;
			
			if(GameR.gameManager.bWin)
			{
                float score = (float)player.shoothited / player.shootCount;
                Debug.Log(player.shoothited);
                Debug.Log(player.shootCount);
                int newStars = 0;
                Debug.Log("score:" + score);
                if(score > 0.7f){
                	newStars = 3;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("star3", 3.0f);
                    Invoke("ShowCBtn", 4.0f);
                }else if(score <= 0.7f && score > 0.5f){
                	newStars = 2;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("ShowCBtn", 3.0f);
                }else{
                	newStars = 1;
                    Invoke("star1", 1.0f);
                    Invoke("ShowCBtn", 2.0f);
                }
                // Only a better rating is stored. Example: stored 2 and new 1 keeps 2; stored 2
                // and new 3 saves 3. The lookup uses the level before the increment below.
                int oldStars = GameR.modeManager.getStars(
                                                          GameR.modeManager.curMode, 
                                                          GameR.mapManager.curMapIndex-1, 
                                                          ZombieQModeManager.curSelectLevel);
                if(newStars > oldStars){
                    GameR.modeManager.setStars( GameR.modeManager.curMode, 
                                                GameR.mapManager.curMapIndex-1, 
                                                ZombieQModeManager.curSelectLevel, 
                                                newStars );
                }

				ZombieQModeManager.curSelectLevel++;
			}
			else
			{
				Invoke("ShowCBtn", 1.0f);
			}
			
			break;
		case GameMode.EliteMode:
			
			kills.text = string.Empty + EliteQModeManager.killedCount;
            headShots.text = string.Empty + EliteQModeManager.headshots;
            time.text = string.Empty + (int)(Time.time-EliteQModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;

			levelObj.SetActive(false);
			
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + GameManagerR.rewardCoins);
			
			PlayerRManager.player.setETJ(GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots);
			
			// Elite mode has no levels or stars; it credits coins, records the result through
			// setETJ and enables the buttons after one second.
			Invoke("ShowCBtn", 1.0f);
			
			break;
			
		case GameMode.BreakBomb:
			
			kills.text = string.Empty + BreakBombModeManager.killedCount;
            headShots.text = string.Empty + BreakBombModeManager.headshots;
            time.text = string.Empty + (int)(Time.time-BreakBombModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
            
			levelObj.SetActive(true);
			
			player = PlayerRManager.player;
			
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			
			level.text = "L" + BreakBombModeManager.curSelectLevel;
			
			if(GameR.gameManager.bWin)
			{
                float score = (float)player.shoothited / player.shootCount;
                Debug.Log(player.shoothited);
                Debug.Log(player.shootCount);
                int newStars = 0;
                Debug.Log("score:" + score);
                // Besides a ratio above 0.7, zero hits also earns three stars in this mode.
                if(score > 0.7f || player.shoothited==0){
                	newStars = 3;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("star3", 3.0f);
                    Invoke("ShowCBtn", 4.0f);
                }else if(score <= 0.7f && score > 0.5f){
                   	newStars = 2;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("ShowCBtn", 3.0f);
                }else{
                  	newStars = 1;
                    Invoke("star1", 1.0f);
                    Invoke("ShowCBtn", 2.0f);
                }
                int oldStars = GameR.modeManager.getStars(
                    GameR.modeManager.curMode, 
                    GameR.mapManager.curMapIndex-1, 
                    BreakBombModeManager.curSelectLevel);
                if(newStars > oldStars){
                    GameR.modeManager.setStars( GameR.modeManager.curMode, 
                                               GameR.mapManager.curMapIndex-1, 
                                               BreakBombModeManager.curSelectLevel, 
                                               newStars );
                }

				BreakBombModeManager.curSelectLevel++;
            }
			else
			{
				Invoke("ShowCBtn", 1.0f);
			}
			
			break;
			
		case GameMode.HostageRescue:
			
			kills.text = string.Empty + HostageRescueModeManager.killedCount;
            headShots.text = string.Empty + HostageRescueModeManager.headshots;
            time.text = string.Empty + (int)(Time.time-HostageRescueModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
            
			levelObj.SetActive(true);
			
			player = PlayerRManager.player;
			
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			
			level.text = "L" + HostageRescueModeManager.curSelectLevel;
			
			if(GameR.gameManager.bWin)
			{
                float score = (float)player.shoothited / player.shootCount;
                Debug.Log(player.shoothited);
                Debug.Log(player.shootCount);
                int newStars = 0;
                Debug.Log("score:" + score);
                // Same rule as BreakBomb: zero hits also counts as three stars.
                if(score > 0.7f || player.shoothited==0){
                	newStars = 3;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("star3", 3.0f);
                    Invoke("ShowCBtn", 4.0f);
                }else if(score <= 0.7f && score > 0.5f){
                   	newStars = 2;
                    Invoke("star1", 1.0f);
                    Invoke("star2", 2.0f);
                    Invoke("ShowCBtn", 3.0f);
                }else{
                   	newStars = 1;
                    Invoke("star1", 1.0f);
                    Invoke("ShowCBtn", 2.0f);
                }
                
                int oldStars = GameR.modeManager.getStars(
                    GameR.modeManager.curMode, 
                    GameR.mapManager.curMapIndex-1, 
                    HostageRescueModeManager.curSelectLevel);
                if(newStars > oldStars){
                    GameR.modeManager.setStars( GameR.modeManager.curMode, 
                                               GameR.mapManager.curMapIndex-1, 
                                               HostageRescueModeManager.curSelectLevel, 
                                               newStars );
                }

				HostageRescueModeManager.curSelectLevel++;
            }
			else
			{
				Invoke("ShowCBtn", 1.0f);
			}
			
			break;
		}

		// Hides the in-play HUD once the panel is filled.
		PlayUI.playUIScript.ShowPlay(false);
		
		Ads.ads.showAllAds();

		ShowRateDelay();
	}
	
	private void EnableBtn()
	{
		btnEnable = true;
	}

	/// <summary>
	/// While the player's rateCount is below 3, shows the rating prompt and calls AddRateCount.
	/// </summary>
	void ShowRateDelay(){
		if(PlayerRManager.player.rateCount < 3){
			PlayRateFps1.playRateScript.ShowPlayRate();
			PlayerRManager.player.AddRateCount();
		}
	}

	/// <summary>
	/// Entry point when a round ends. On a loss, reason 1 shows a time-up result and any other
	/// value shows a plain failure. ShowQOver fills the panel one second later.
	/// </summary>
	public void ShowGameOver(int reason)
	{
		Adunion4Unity.Instance.ShowFullScreenAd("12");

		Debug.Log("+++Game Clear");

		GameR.gameManager.AddYDCount();
		
		GameR.SetGameState(GameState.QGAMEOVER);

		if (GameR.gameManager.bWin) {
				
				result.text = "YOU WIN!"; 
				result.color = Color.green;
			int maxLevel = 1;
				// Unlock rule: if the level just won is at or above the stored maximum for this
				// map, the maximum becomes that value plus one. Example: stored 3 and level 3 won
				// gives 4; winning level 2 again changes nothing. This must run before ShowQOver
				// increments curSelectLevel.
				switch(GameR.modeManager.curMode){
					case GameMode.SniperMode:						
						maxLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
						if(GangsterManagerS.curSelectLevel >= maxLevel){
							GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex-1, (maxLevel+1));
						}
						
						levelObj.SetActive(true);
						level.text = "L" + GangsterManagerS.curSelectLevel;
						nextLevelBtn.SetActive(true);
						break;
					case GameMode.BreakBomb:					
					maxLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
						if(BreakBombModeManager.curSelectLevel >= maxLevel){
							GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex-1, (maxLevel+1));
						}
						levelObj.SetActive(true);
						level.text = "L" + BreakBombModeManager.curSelectLevel;
						nextLevelBtn.SetActive(true);
						break;
					case GameMode.HostageRescue:
					maxLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
						if(HostageRescueModeManager.curSelectLevel >= maxLevel){
							GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex-1, (maxLevel+1));
						}
						
						levelObj.SetActive(true);
						level.text = "L" + HostageRescueModeManager.curSelectLevel;
						nextLevelBtn.SetActive(true);
						break;
					case GameMode.CompetitiveMode:
						levelObj.SetActive(false);		
						nextLevelBtn.SetActive(false);
						break;
					case GameMode.ZombieMode:
						// Zombie progress is one counter, not per map, and is set to the won level
						// plus one.
						if(ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel){
							GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel+1);
						}
						break;
					// Covers the remaining modes, such as KnifeMode and EliteMode: no level label
					// and no next-level button.
					default:
						levelObj.SetActive(false);
						nextLevelBtn.SetActive(false);
						break;
				}
		}
		else
		{
				if(reason==1){
					result.text = "TIME UP"; 
					result.color = Color.red;
				}else{
					result.text = "YOU FAIL"; 
					result.color = Color.gray;
				}

				nextLevelBtn.SetActive(false);
		}

		// Each game over lowers the selected armor's damage value by one while its count is above
		// zero. When damage reaches zero or below, one unit of count is removed. Example: count 2
		// and damage 1 become damage 0 and count 1.
		PropR armor = GameR.propManager.getCurSelectedArmor();
		if(armor.getCount() > 0){
			armor.setDamage(armor.getDamage()-1, false);
			if(armor.getDamage() <= 0){
				armor.setCount(armor.getCount()-1, false);
			}
			
			Debug.Log("armor.getDamage():" + armor.getDamage());
		}
		
		// Gloves follow the same wear rule as armor.
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		if(gloves.getCount() > 0){
			gloves.setDamage(gloves.getDamage()-1, false);
			if(gloves.getDamage() <= 0){
				gloves.setCount(gloves.getCount()-1, false);
			}
			
			Debug.Log("gloves.getDamage():" + gloves.getDamage());
		}
		
		// Invoke runs on scaled time, so the panel appears only while Time.timeScale is above
		// zero.
		Invoke("ShowQOver", 1.0f);
	}
	
	private void ShowCBtn()
	{
		EnableBtn();
	}
	
	private static Dictionary<string,int> km = new Dictionary<string,int>();
	
	/// <summary>
	/// While the state is PROGRESS, copies load progress into the slider on each GUI event. At 0.9,
	/// where a load held by allowSceneActivation stops, it fills the slider and schedules
	/// CompleteSlider 0.1 seconds later.
	/// </summary>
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
		// Lets the held load finish and switch to LScene.
		GameR.async.allowSceneActivation = true;
	}

	public void ShowProgressUI()
	{
		// OnGUI reads GameR.async as soon as the state is PROGRESS, so loadScene must already have
		// been started.
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
