using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: builds the round's scene as its scene file would (panels, labels, sliders,
/// stars, buttons, role managers with their prefabs, the map prefabs), sends Start to it, and
/// delivers the menu's choice, the round's outcome, taps, slider moves and frames.
/// </summary>
public class RoundScene
{
	public const float FrameTime = 1f / 16;

	public OverUI over;
	public PauseUI pause;
	public PlayUI play;
	public PlayRateFps1 rate;
	public QDT qdt;
	public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	private List<GameObject> holders = new List<GameObject>();

	public RoundScene()
	{
		over = Add<OverUI>("OverUI");
		over.qOver = new GameObject("QOver");
		over.kills = Add<UILabel>("Kills");
		over.headShots = Add<UILabel>("HeadShots");
		over.time = Add<UILabel>("Time");
		over.reward = Add<UILabel>("Reward");
		over.levelObj = new GameObject("LevelObj");
		over.level = Add<UILabel>("Level");
		over.result = Add<UILabel>("Result");
		over.mode = Add<UILabel>("Mode");
		over.stars = new GameObject[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };
		over.starBg = new GameObject("StarBg");
		over.slider = Add<UISlider>("OverProgress");
		over.slider.gameObject.SetActive(false);
		foreach(string name in new string[] { "RestartBtn", "NextLevelBtn", "MenuBtn", "RateBtn", "ShareBtn", "RankBtn",
			"MoreBtn", "FreeCoins", "Game1", "Resume", "Exit", "More" })
		{
			buttons[name] = new GameObject(name);
			Hold(buttons[name].AddComponent<BtnClick>());
		}
		over.nextLevelBtn = buttons["NextLevelBtn"];

		pause = Add<PauseUI>("PauseUI");
		pause.qPause = new GameObject("QPause");
		pause.sensitivity = Add<UISlider>("Sensitivity");
		pause.smoothSpeedSlider = Add<UISlider>("SmoothSpeed");
		pause.sensitivityValue = Add<UILabel>("SensitivityValue");
		pause.smoothSpeedLabel = Add<UILabel>("SmoothSpeedLabel");
		pause.ts = Add<TweenScale>("PauseTween");
		pause.slider = Add<UISlider>("PauseProgress");
		pause.slider.gameObject.SetActive(false);

		play = Add<PlayUI>("PlayUI");
		play.qPlay = new GameObject("QPlay");
		rate = Add<PlayRateFps1>("PlayRate");
		rate.qRate = new GameObject("QRate");
		qdt = Add<QDT>("QDT");
		qdt.mark1 = new GameObject("Mark1");
		qdt.mark2 = new GameObject("Mark2");
		GamePlayR sound = Add<GamePlayR>("GameSound");
		sound.winSound = Add<AudioSource>("WinSound");
		sound.lostSound = Add<AudioSource>("LostSound");

		GameObject gangster = Prefab("Gangster", "GANGSTER");
		GameObject zombie = Prefab("Zombie", "ZOMBIE");
		GangsterManagerS sniper = Add<GangsterManagerS>("GangsterManagerS");
		sniper.gangsterPref = gangster;
		sniper.gangsterCount = 5;
		GangsterQModeManager competitive = Add<GangsterQModeManager>("GangsterQModeManager");
		competitive.gangsterPref = gangster;
		competitive.gangsterCount = 8;
		ZombieQModeManager zombies = Add<ZombieQModeManager>("ZombieQModeManager");
		zombies.zombiePref = zombie;
		zombies.zombieCount = 10;
		EliteQModeManager elite = Add<EliteQModeManager>("EliteQModeManager");
		elite.gangsterPref = gangster;
		elite.gangsterCount = 4;
		elite.zombiePref = zombie;
		elite.zombieCount = 4;
		HostageRescueModeManager hostage = Add<HostageRescueModeManager>("HostageRescueModeManager");
		hostage.gangsterPref = gangster;
		hostage.gangsterCount = 6;
		BreakBombModeManager bomb = Add<BreakBombModeManager>("BreakBombModeManager");
		bomb.gangsterPref = gangster;
		bomb.gangsterCount = 6;

		GameObject[] maps = new GameObject[GameR.mapManager.maps.Count];
		for(int i = 0; i < maps.Length; i++)
		{
			maps[i] = Prefab("Map" + (i + 1), "MAP");
		}
		GameR.mapManager.setMapsRref(maps);

		Send("Start");
	}

	private T Add<T>(string name) where T : Component, new()
	{
		return Hold(new GameObject(name).AddComponent<T>());
	}

	private T Hold<T>(T component) where T : Component
	{
		holders.Add(component.gameObject);
		return component;
	}

	/// <summary>
	/// A prefab is kept out of the scene's searches (inactive); its copies are active.
	/// </summary>
	private static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name);
		prefab.tag = tag;
		prefab.SetActive(false);
		return prefab;
	}

	private void Send(string message)
	{
		foreach(GameObject go in holders)
		{
			go.SendMessage(message);
		}
	}

	/// <summary>
	/// The menu's choice: mode, map (1-based) and that mode's level; then the round starts.
	/// </summary>
	public void Round(GameMode mode, int map, int level)
	{
		GameR.SetGameState(GameState.PLAY);
		GameR.modeManager.setCurMode(mode);
		GameR.mapManager.SetCurMapIndex(map);
		switch(mode)
		{
			case GameMode.SniperMode:
				GangsterManagerS.curSelectLevel = level;
				break;
			case GameMode.ZombieMode:
				ZombieQModeManager.curSelectLevel = level;
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.curSelectLevel = level;
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.curSelectLevel = level;
				break;
		}
		GameR.mapManager.ClearAllMaps();
		GameR.mapManager.CreateMap();
		GameR.modeManager.CreateModeRoles();
	}

	/// <summary>
	/// The round's outcome as gameplay counted it; then the round ends.
	/// </summary>
	public void End(bool win, bool timeUp, int kills, int headshots, int hits, int shots, int coins)
	{
		switch(GameR.modeManager.curMode)
		{
			case GameMode.SniperMode:
				GangsterManagerS.gCountKilled_DefaultMode = kills;
				GangsterManagerS.headshots = headshots;
				break;
			case GameMode.CompetitiveMode:
			case GameMode.KnifeMode:
				GangsterQModeManager.killedCount = kills;
				GangsterQModeManager.headshots = headshots;
				break;
			case GameMode.ZombieMode:
				ZombieQModeManager.killedCount = kills;
				ZombieQModeManager.headshots = headshots;
				break;
			case GameMode.EliteMode:
				EliteQModeManager.killedCount = kills;
				EliteQModeManager.headshots = headshots;
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.killedCount = kills;
				HostageRescueModeManager.headshots = headshots;
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.killedCount = kills;
				BreakBombModeManager.headshots = headshots;
				break;
		}
		PlayerRManager.player.shoothited = hits;
		PlayerRManager.player.shootCount = shots;
		GameR.gameManager.bWin = win;
		GameManagerR.rewardCoins = coins;
		over.ShowGameOver(timeUp ? 1 : 0);
	}

	/// <summary>
	/// Frames go by: OnGUI is sent each frame and the clock moves on.
	/// </summary>
	public void Wait(float seconds)
	{
		int frames = (int)System.Math.Ceiling(seconds / FrameTime);
		for(int frame = 0; frame < frames; frame++)
		{
			Send("OnGUI");
			Time.Advance(FrameTime);
		}
	}

	/// <summary>
	/// A tap on a button: NGUI sends it OnClick, then the open panel responds. False when there is
	/// no such button.
	/// </summary>
	public bool Click(string name)
	{
		GameObject button;
		if(!buttons.TryGetValue(name, out button))
		{
			return false;
		}
		button.SendMessage("OnClick");
		if(pause.qPause.activeSelf)
		{
			pause.PauseBtnResponse();
		}
		else
		{
			over.ResponseQOverBtn();
		}
		return true;
	}

	/// <summary>
	/// Both pause sliders moved to these positions.
	/// </summary>
	public void Slide(float sensitivity, float smoothSpeed)
	{
		pause.sensitivity.value = sensitivity;
		pause.smoothSpeedSlider.value = smoothSpeed;
		pause.SensitivityChange();
		pause.SmoothSpeedChange();
	}
}
