/*
 * Drives the game's managers and UI through a RoundScene and the static GameR and PlayerRManager
 * holders, then checks what each action leaves in those statics, in the scene and in
 * PreviewLabs.PlayerPrefs. Because managers and the player live in static fields, values saved by
 * one test can be seen by later ones, so several assertions compare against a value read first
 * instead of a fixed number. Scene time moves only through RoundScene.Wait, so delayed effects
 * such as the result panel showing and stars lighting are checked between Wait calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, through its classes as the game joins them.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartCreatesTheManagersLoadsProgressAndEachPanelHides()
	{
		// Constructing a RoundScene is enough to set every UI singleton, create the managers under
		// GameR and load the saved player, as the asserts below check.
		RoundScene scene = new RoundScene();

		Assert.Same(scene.over, OverUI.overUIScript);
		Assert.Same(scene.pause, PauseUI.pauseUIScript);
		Assert.Same(scene.play, PlayUI.playUIScript);
		Assert.Same(scene.rate, PlayRateFps1.playRateScript);
		Assert.False(scene.over.qOver.activeSelf);
		Assert.False(scene.pause.qPause.activeSelf);
		Assert.False(scene.rate.qRate.activeSelf);
		// The map list holds five entries, indexes 0 to 4, which the other tests index into.
		Assert.Equal(5, GameR.mapManager.maps.Count);
		Assert.NotNull(GameR.modeManager);
		Assert.NotNull(GameR.propManager.getCurSelectedArmor());
		Assert.Equal("pid", PlayerRManager.player.pid);
	}

	[Fact]
	public void MapsAreNamedPricedUnlockedAndPutIntoTheScene()
	{
		MapManagerR maps = GameR.mapManager;
		new RoundScene();
		// Locks the last map first so the unlock below shows a change; a fresh MapManagerR reads
		// back the saved flag, proving setActive persists.
		maps.GetMapByIndex(4).setActive(false);

		maps.SetCurMapIndex(2);
		Assert.Equal("Middle East", maps.GetCurMap().getName());
		Assert.Equal(22000, maps.GetMapByIndex(4).getPrice());
		Assert.False(new MapManagerR().GetMapByIndex(4).isActive());
		maps.UnlockAllMaps();
		Assert.True(new MapManagerR().GetMapByIndex(4).isActive());
		Assert.Equal(10, maps.getZombieModeMap(11));

		maps.GetCurMap().setMapRank(12, 3);
		// The key ends in the current map index 2 followed by the level 12, so rank 3 is expected
		// under "M.rankmap212".
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt("M.rankmap212", 0));

		maps.ClearAllMaps();
		// CreateMap puts only the current map into the scene, tagged MAP, so exactly one clone
		// named after index 2 is found; ClearAllMaps removes it again.
		maps.CreateMap();
		GameObject[] inScene = GameObject.FindGameObjectsWithTag("MAP");
		Assert.Equal("Map2(Clone)", Assert.Single(inScene).name);
		maps.ClearAllMaps();
		Assert.Empty(GameObject.FindGameObjectsWithTag("MAP"));
	}

	[Fact]
	public void ModesSaveBoughtFlagsStarsLevelsAndTheZombieLevelUnlocksMaps()
	{
		ModeManagerR modes = GameR.modeManager;
		modes.setModeActive(GameMode.KnifeMode);
		// A new ModeManagerR reloads from the save, so the bought flag must have been written.
		Assert.True(new ModeManagerR().getModeActive(GameMode.KnifeMode));
		Assert.Equal(18000, modes.getModePrice(GameMode.SniperMode));

		modes.setHostageRescueModeLevel(2, 7);
		// These reads check the exact save key format, built from mode and map names plus a level
		// where one applies.
		Assert.Equal(7, PreviewLabs.PlayerPrefs.GetInt("HostageRescueModeLevelIndustrial", 0));
		modes.setStars(GameMode.ZombieMode, 0, 3, 2);
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("ZombieModeStarsHot Desert3", 0));

		// Locking map 4 first shows that setting the zombie level to 40 unlocks it as a side
		// effect, and the level itself persists for a fresh ModeManagerR.
		GameR.mapManager.GetMapByIndex(4).setActive(false);
		modes.SetZombieModeLevel(40);
		Assert.Equal(40, modes.zombieModeLevel);
		Assert.Equal(40, new ModeManagerR().zombieModeLevel);
		Assert.True(GameR.mapManager.GetMapByIndex(4).isActive());
	}

	[Fact]
	public void RoundStartSpawnsTheRolesAndResetsCountersAndClock()
	{
		RoundScene scene = new RoundScene();
		// A stale kill count that the round start is expected to reset.
		BreakBombModeManager.killedCount = 9;
		int before = GameObject.FindGameObjectsWithTag("GANGSTER").Length;
		// Moves the clock on first so the playTime check compares against a nonzero time.
		scene.Wait(1);

		scene.Round(GameMode.BreakBomb, 1, 1);

		// A BreakBomb round spawns six GANGSTER objects; the KnifeMode round below adds eight
		// more, giving 14 over the count taken first, since the earlier ones stay.
		Assert.Equal(before + 6, GameObject.FindGameObjectsWithTag("GANGSTER").Length);
		Assert.Equal(0, BreakBombModeManager.killedCount);
		Assert.Equal(Time.time, BreakBombModeManager.playTime);

		// The sub-gun chosen before KnifeMode becomes the current gun when that round starts.
		PlayerRManager.player.setCurSelectedSubGun(2);
		scene.Round(GameMode.KnifeMode, 1, 1);
		Assert.Equal(2, PlayerRManager.player.getCurSelectedGun());
		Assert.Equal(before + 14, GameObject.FindGameObjectsWithTag("GANGSTER").Length);
	}

	[Fact]
	public void EachPlayerSetterSavesAndANewLoadRestoresIt()
	{
		PlayerR player = PlayerRManager.player;
		player.setCoins(5000);
		player.setDefense(10);
		player.setDefLevel(10000);
		player.setbRemoveAds(false);
		player.setGift2(true);
		player.setName("Ann");
		player.addKillCount(3);
		player.setCurSelectedGun(5);
		player.setCurSelectedSubGun(2);

		// A new PlayerR loads from the save, so each field checked below shows that its setter
		// wrote it.
		PlayerR loaded = new PlayerR();

		Assert.Equal(5000, loaded.coins);
		// coinssj and defensetmp are expected at a fixed offset from the value they follow.
		Assert.Equal(5000 - 1234, loaded.coinssj);
		Assert.Equal(10f, loaded.getDefense());
		Assert.Equal(10f - 3568f, loaded.defensetmp);
		Assert.Equal(10000, loaded.deflevel);
		// Defense level 10000 gives defensePower 0.5.
		Assert.Equal(0.5f, loaded.defensePower, 4);
		Assert.False(loaded.bRemoveAds);
		Assert.True(loaded.bGift2);
		Assert.Equal("Ann", loaded.name);
		// Compared with the live player because addKillCount adds to whatever total earlier tests
		// left.
		Assert.Equal(player.killCount, loaded.killCount);
		Assert.Equal(5, loaded.getCurSelectedGun());
		Assert.Equal(2, loaded.getCurSelectedSubGun());
	}

	[Fact]
	public void AWonRoundShowsTheResultCreditsCoinsLightsStarsAndAdvancesTheLevel()
	{
		RoundScene scene = new RoundScene();
		// Playing the highest unlocked level is what lets a win advance it.
		int level = GameR.modeManager.getBombBreakModeLevel(0);
		int coins = PlayerRManager.player.coins;
		scene.Round(GameMode.BreakBomb, 1, level);
		scene.Wait(2);
		// An EFFECT-tagged object that is expected to be gone once the panel shows.
		new GameObject("Blood").tag = "EFFECT";
		int ended = GameR.gameManager.ydCount;

		// A win with 10 kills, 3 headshots, 8 hits from 10 shots and a 500 reward; the result text
		// and level advance are immediate, but the panel appears only after a further second.
		scene.End(true, false, 10, 3, 8, 10, 500);
		Assert.Equal(ended + 1, GameR.gameManager.ydCount);
		Assert.Equal("YOU WIN!", scene.over.result.text);
		Assert.Equal(Color.green, scene.over.result.color);
		Assert.Equal(level + 1, GameR.modeManager.getBombBreakModeLevel(0));
		Assert.False(scene.over.qOver.activeSelf);

		scene.Wait(1);
		Assert.True(scene.over.qOver.activeSelf);
		Assert.False(scene.play.qPlay.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("EFFECT"));
		Assert.Equal("10", scene.over.kills.text);
		Assert.Equal("3", scene.over.headShots.text);
		Assert.Equal("3", scene.over.time.text);
		Assert.Equal("500", scene.over.reward.text);
		Assert.Equal("L" + level, scene.over.level.text);
		Assert.Equal(coins + 500, PlayerRManager.player.coins);
		Assert.Equal(level + 1, BreakBombModeManager.curSelectLevel);
		Assert.Equal(0, Setup.StarsLit(scene));

		// Stars light step by step across Wait calls: none at first, 2 after two seconds, all 3
		// after four; 8 of 10 hits earns 3, and that count is saved.
		scene.Wait(2);
		Assert.Equal(2, Setup.StarsLit(scene));
		scene.Wait(2);
		Assert.Equal(3, Setup.StarsLit(scene));
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, level));
		// The private btnEnable flag is read by reflection and is true once the stars have
		// finished.
		Assert.True((bool)typeof(OverUI).GetField("btnEnable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene.over));
	}

	[Fact]
	public void MenuLoadsBehindTheProgressBarAndIgnoresTapsMeanwhile()
	{
		// Setup.Play ends the round and waits five seconds, so the result panel is already
		// showing.
		RoundScene scene = Setup.Play(GameMode.HostageRescue, 1, 1, true, 8, 10);
		int loads = Application.loadCount;

		scene.Click("MenuBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		// Menu starts the scene load held at progress 0.9 with the state PROGRESS; a Restart tap
		// in that state loads nothing.
		Assert.Equal(0.9f, GameR.async.progress);
		Assert.Equal(0, Setup.StarsLit(scene));
		scene.Click("RestartBtn");
		Assert.Equal(loads, Application.loadCount);

		// One more second completes the load, fills the slider and switches to the "UI2" scene.
		scene.Wait(1);
		Assert.True(GameR.async.isDone);
		Assert.Equal(1.0f, scene.over.slider.value);
		Assert.Equal("UI2", Application.loadedLevelName);
		Assert.Equal(loads + 1, Application.loadCount);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeSavesTheSlidersAndRestoresTheState()
	{
		RoundScene scene = new RoundScene();
		scene.Round(GameMode.EliteMode, 1, 1);
		// Sensitivity 1.0 and smooth speed 1.0 both show as slider value 0.4, so the sliders are
		// on their own scale and not the raw values.
		GameR.SetSensitivityValue(1.0f);
		GameR.SetSmoothSpeed(1.0f);

		scene.pause.ShowQPause();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		Assert.Equal(0.4f, scene.pause.sensitivity.value, 4);
		Assert.Equal(0.4f, scene.pause.smoothSpeedSlider.value, 4);
		// With timeScale 0 a Wait leaves Time.time unchanged.
		float frozen = Time.time;
		scene.Wait(1);
		Assert.Equal(frozen, Time.time);

		scene.Slide(0.9f, 0.1f);
		Assert.Equal("2.00", scene.pause.sensitivityValue.text);
		Assert.Equal("0.40", scene.pause.smoothSpeedLabel.text);
		// Resume saves what the labels show, 2.0 and 0.4, under the GameR key names.
		scene.Click("Resume");

		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.False(scene.pause.qPause.activeSelf);
		Assert.Equal(2.0f, PreviewLabs.PlayerPrefs.GetFloat(GameR.GSensitivity, 0), 4);
		Assert.Equal(0.4f, PreviewLabs.PlayerPrefs.GetFloat(GameR.GSmoothSpeed, 0), 4);
	}
}
