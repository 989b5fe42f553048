/*
 * Keeps the selected game mode, which modes are unlocked, and per-mode progress, and the
 * constructor loads what is saved in PreviewLabs.PlayerPrefs. Level and star keys join a mode
 * prefix with a map's display name taken from GameR.mapManager, so that manager must exist before
 * those calls. Raising the zombie-mode level unlocks further maps. CreateModeRoles hands spawning
 * for the current mode to that mode's manager.
 */
using UnityEngine;

public class ModeManagerR{
    public ModeManagerR(){
        initMode();
    }
	
	private bool sniperModeActive;
	private bool knifeModeActive;
	public const string ModeActive = "mode.active";
    public const string ZombieModeLevel = "ZombieModeLevel";
	public const string ZombieModeStars = "ZombieModeStars";
	public const string BombBreakModeLevel = "BombBreakModeLevel";
	public const string HostageRescueModeLevel = "HostageRescueModeLevel";
	public const string SniperModeLevel = "SniperModeLevel";
	
	public const string BombBreakModeStars = "BombBreakModeStars";
	public const string HostageRescueModeStars = "HostageRescueModeStars";
	public const string SniperModeStars = "SniperModeLevelStars";
	
	/// <summary>
	/// Stays SniperMode until setCurMode is called.
	/// </summary>
	public GameMode curMode = GameMode.SniperMode;

	private int zombieModeLeveltmp=1;
	
	/// <summary>
	/// The backing field holds the value minus 8943 and the getter adds it back, so a set followed
	/// by a get returns the same number: 12 is held as -8931.
	/// </summary>
	public int zombieModeLevel{
		get{return zombieModeLeveltmp+8943;}
		set{zombieModeLeveltmp=value-8943;}
	}
	
	
	public void setCurMode(GameMode gm){
		curMode = gm;
	}
	public GameMode getCurMode(){
		return curMode;
	}
	
	/// <summary>
	/// Only KnifeMode and SniperMode have a price. Every other mode costs 0 and reads as locked in
	/// getModeActive.
	/// </summary>
	public int getModePrice(GameMode gm){
		switch(gm){
		case GameMode.KnifeMode:
			return 20000;
		case GameMode.SniperMode:
				return 18000;
		}
		return 0;
	}
	public bool getModeActive(GameMode gm){
		switch(gm){
		case GameMode.KnifeMode:
			return knifeModeActive;
		case GameMode.SniperMode:
			return sniperModeActive;
		}
		return false;
	}
	public void setModeActive(GameMode gm){
		switch(gm){
		case GameMode.KnifeMode:
			knifeModeActive = true;
			break;
		case GameMode.SniperMode:
			sniperModeActive = true;
			
			break;
		}
		// This runs for any mode and is keyed by the enum name, as in "mode.activeKnifeMode", but
		// initMode reads back only the knife and sniper keys.
		PreviewLabs.PlayerPrefs.SetBool(ModeActive+gm, true);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	
	
	/// <summary>
	/// The four checks are separate, so one call can unlock several maps: 25 unlocks list positions
	/// 1 and 2, and 45 unlocks 1 to 4. Position 0 is never changed here, and a map that is already
	/// active is not saved again.
	/// </summary>
	public void SetZombieModeLevel(int zml){
        zombieModeLevel = zml;
		PreviewLabs.PlayerPrefs.SetInt(ZombieModeLevel, zml);
		PreviewLabs.PlayerPrefs.Flush();
		if(zombieModeLevel >= 10){
			MapR m =GameR.mapManager.GetMapByIndex(1);
			if(!m.active){
				m.setActive(true);
			}
		}
		if(zombieModeLevel>=20){
			MapR m =GameR.mapManager.GetMapByIndex(2);
			if(!m.active){
				m.setActive(true);
			}
		}
		if(zombieModeLevel>=30){
			MapR m =GameR.mapManager.GetMapByIndex(3);
			if(!m.active){
				m.setActive(true);
			}
		}
		if(zombieModeLevel>=40){
			MapR m =GameR.mapManager.GetMapByIndex(4);
			if(!m.active){
				m.setActive(true);
			}
		}
	}
	
	
	
	
	public void setStars(GameMode gameMode,int mapIndex,int level,int stars){
		switch(gameMode){
		case GameMode.BreakBomb:
			// The key is the prefix, then the map's display name, then the level, for example
			// "BombBreakModeStarsHot Desert3". Only BreakBomb, HostageRescue and ZombieMode are
			// stored. Other modes are ignored here, and getStars returns 0 for them.
			PreviewLabs.PlayerPrefs.SetInt(BombBreakModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, stars);
		    PreviewLabs.PlayerPrefs.Flush();
			break;
		case GameMode.HostageRescue:
			PreviewLabs.PlayerPrefs.SetInt(HostageRescueModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, stars);
		    PreviewLabs.PlayerPrefs.Flush();
			break;
		case GameMode.ZombieMode:
			PreviewLabs.PlayerPrefs.SetInt(ZombieModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, stars);
		    PreviewLabs.PlayerPrefs.Flush();
			break;
		}
	}
	
	/// <summary>
	/// Reads the same keys setStars writes, and a level never saved gives 0.
	/// </summary>
	public int getStars(GameMode gameMode,int mapIndex,int level){
		
		switch(gameMode){
		case GameMode.BreakBomb:
			return PreviewLabs.PlayerPrefs.GetInt(BombBreakModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, 0);
		case GameMode.HostageRescue:
			return PreviewLabs.PlayerPrefs.GetInt(HostageRescueModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, 0);
		case GameMode.ZombieMode:
			return PreviewLabs.PlayerPrefs.GetInt(ZombieModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level, 0);
		}
		return 0;
	}
	
	
	
	/// <summary>
	/// zombieModeLevel is assigned through its setter, so the offset is applied. The saved value is
	/// the plain level, with a default of 1.
	/// </summary>
	public void initMode(){
		knifeModeActive= PreviewLabs.PlayerPrefs.GetBool(ModeActive+GameMode.KnifeMode, false);
		sniperModeActive= PreviewLabs.PlayerPrefs.GetBool(ModeActive+GameMode.SniperMode, false);
        zombieModeLevel = PreviewLabs.PlayerPrefs.GetInt(ZombieModeLevel,1);
	}
	
	/// <summary>
	/// Progress is keyed by the map's display name, so renaming a map in InitMaps starts its
	/// progress again at the default of 1.
	/// </summary>
	public int getBombBreakModeLevel(int mapindex){
		return PreviewLabs.PlayerPrefs.GetInt(BombBreakModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	
	public int getSniperModeLevel(int mapindex){
		return PreviewLabs.PlayerPrefs.GetInt(SniperModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	public void setBombBreakModeLevel(int mapindex,int level){
		PreviewLabs.PlayerPrefs.SetInt(BombBreakModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	
	public int getHostageRescueModeLevel(int mapindex){
		return PreviewLabs.PlayerPrefs.GetInt(HostageRescueModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	public void setHostageRescueModeLevel(int mapindex,int level){
		PreviewLabs.PlayerPrefs.SetInt(HostageRescueModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	
	public void setSniperModeLevel(int mapindex,int level){
		PreviewLabs.PlayerPrefs.SetInt(SniperModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	
	/// <summary>
	/// KnifeMode first switches the player's current gun to the weapon manager's selected sub gun,
	/// then spawns gangsters as CompetitiveMode does. A mode without a case spawns nothing.
	/// </summary>
	public void CreateModeRoles()
    {
		
		switch(curMode)
		{
			case GameMode.ZombieMode:
				ZombieQModeManager.zombieQModeManager.CreateQZombies();
		        break;
	        case GameMode.CompetitiveMode:
				GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
		        break;
            case GameMode.KnifeMode:
                PlayerRManager.player.setCurSelectedGun(GameR.weaponManager.getCurSelectedSubGun());
                GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
                break;
            case GameMode.EliteMode:
				EliteQModeManager.eliteQModeManager.CreateQGAndZ();
		        break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.hostageRescueModeManager.CreateQGangsters();
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.breakBombModeManager.CreateQGangsters();
				break;
			case GameMode.SniperMode:
				GangsterManagerS.gangsterManagerScript.makeGangsters();
				break;
		}
    }

	
}
