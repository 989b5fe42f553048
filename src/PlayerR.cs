/*
 * Holds the player's profile, currency, defense and per-mode match statistics, and saves each
 * change to PreviewLabs.PlayerPrefs under "P." keys with a flush after it. The constructor creates
 * a PlayerRManager and then calls initPlayer, which loads every saved value or its default. Coins,
 * defense and the defense level are kept in memory with a fixed offset behind properties, while
 * the plain values are what get saved. Stats come in four groups of wins, losses, kills and
 * headshots, and the C group is also kept per map, keyed by GameR.mapManager.curMapIndex.
 */
using UnityEngine;

public class PlayerR
{
	/// <summary>
	/// These are saved-data keys. If one is renamed, earlier saves are no longer found and the
	/// loader falls back to its default.
	/// </summary>
	public const string bRemoveAdsStr="P.bRemoveAdsStr";
	
	public const string PlayerRCWin = "P.CWin";
	public const string PlayerRCLost = "P.CLost";
	public const string PlayerRCKills = "P.CKills";
	public const string PlayerRCHeadShots = "P.CHeadShots";
	
	public const string PlayerRGift1="P.Gift1";
	public const string PlayerRGift2="P.Gift2";
	public const string PlayerRGift3="P.Gift3";
	
	public const string rateCountStr="P.RateCount";
	
	public const string PlayerREWin = "P.EWin";
	public const string PlayerRELost = "P.ELost";
	public const string PlayerREKills = "P.EKills";
	public const string PlayerREHeadShots = "P.EHeadShots";
	
	public const string PlayerRSWin = "P.SWin";
	public const string PlayerRSLost = "P.SLost";
	public const string PlayerRSKills = "P.SKills";
	public const string PlayerRSHeadShots = "P.SHeadShots";
	
	public const string PlayerRKWin = "P.KWin";
	public const string PlayerRKLost = "P.KLost";
	public const string PlayerRKKills = "P.KKills";
	public const string PlayerRKHeadShots = "P.KHeadShots";
	
	public const string PlayerRCoins = "P.coins";
    public const string PlayerRDefense = "P.defense";
    public const string PlayerRCurSelectedGun = "P.curSelectedGun";
    public const string PlayerRCurSelectedMainGun = "P.curSelectedMainGun";
    public const string PlayerRCurSelectedSubGun = "P.curSelectedSubGun";
	public const string PlayerRLevel = "P.level";
    public const string PlayerRLevelUpgrade = "P.levelUpgrade";
    public const string PlayerRHead = "P.head";
	public const string PlayerRName = "P.name";
	public const string PlayerRPid  = "P.pid";
	public const string PlayerRDevn  = "P.devn";
	public const string PlayerRKillCount  = "P.killcount";
	public const string DATA="p.bdata";
	/// <summary>
	/// data is true both here and as the default in initPlayer.
	/// </summary>
	public bool data=true;
	public GameObject playerController;
	public PlayerRManager playerManager;
	
	/// <summary>
	/// Offset for coins: coinssj holds coins minus 1234, so 500 coins are held as -734 and read
	/// back as 500.
	/// </summary>
	private int coinsjm = 1234;
	public int coinssj;
	/// <summary>
	/// Health starts at 100 and is never saved, so setBlood and AddBlood change only this field.
	/// </summary>
	public float blood = 100;
	public float defensetmp;
	public int curSelectedGun;
	public int curSelectedMainGun;
	public int curSelectedSubGun;
	public int shootCount;
	public int shoothited;
	public float moveSpeed;
	public int level;
	public float levelUpgrade;
	public int head;
	public string name;
	public string pid;
	public string devn;
	/////////////////////
	public int leveltmp;
	/// <summary>
	/// Derived in the deflevel setter and not saved itself.
	/// </summary>
	public float defensePower;
    public float deflevelUpgrade;
	public bool bRemoveAds;
	///////////////////
	public int killCount;
	
	///////////////////
	
	public int CWin;
	public int CLost;
	public int CKills;
	public int CHeadShots;
	//Gift
	public bool bGift1;
	public bool bGift2;
	public bool bGift3;
	
	public int rateCount;
	
	public int EWin;
	public int ELost;
	public int EKills;
	public int EHeadShots;
	
	public int SWin;
	public int SLost;
	public int SKills;
	public int SHeadShots;
	
	public int KWin;
	public int KLost;
	public int KKills;
	public int KHeadShots;

	
	/// <summary>
	/// defensetmp holds the value minus 3568, so setting 10 stores -3558 and the getter returns 10.
	/// </summary>
	public float defense{
		get{ return defensetmp+3568f;}
		set{ defensetmp=value-3568f;}
	}
	public int deflevel
	{
		get
		{
			return leveltmp+7890;
		}
		// Besides storing the offset value, this recomputes defensePower as 1 / (value * 0.0001 +
		// 1), floored at 0.3. Level 0 gives 1.0, level 10000 gives 0.5, and from about 23334 up
		// the result is 0.3.
		set
		{
			leveltmp=value-7890;
			defensePower=1.0f/(value*0.0001f +1);
			if(defensePower<=0.3f){
				defensePower=0.3f;
			}
		}

	}

	public int coins{
		get{return coinssj+coinsjm;}
		set{coinssj=value-coinsjm;}
	}
	
	/// <summary>
	/// Like the other setters below, this updates the field first, then saves and flushes.
	/// </summary>
	public void setbRemoveAds(bool b){
		bRemoveAds = b;
		PreviewLabs.PlayerPrefs.SetBool(bRemoveAdsStr, b);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void AddRateCount(){
		rateCount++;
		PreviewLabs.PlayerPrefs.SetInt(rateCountStr, rateCount);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Each of the three gift flags has its own key, and each loads as false when nothing is saved.
	/// </summary>
	public void setGift1(bool bG){
		bGift1 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift1, bG);
		PreviewLabs.PlayerPrefs.Flush();
	}
	public void setGift2(bool bG){
		bGift2 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift2, bG);
		PreviewLabs.PlayerPrefs.Flush();
	}	
	public void setGift3(bool bG){
		bGift3 = bG;
		PreviewLabs.PlayerPrefs.SetBool(PlayerRGift3, bG);
		PreviewLabs.PlayerPrefs.Flush();
	}	
/****************************************************00************************/
	public void setCWin(int CWin) {
		this.CWin = CWin;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRCWin, CWin);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCLost(int CLost) {
		this.CLost = CLost;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRCLost, CLost);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCKills(int CKills) {
		this.CKills = CKills;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRCKills,CKills);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCHeadShots(int CHeadShots) {
		this.CHeadShots = CHeadShots;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRCHeadShots, CHeadShots);
		PreviewLabs.PlayerPrefs.Flush();		
	}
	
	/// <summary>
	/// Loads this map's saved totals into the C fields, adds one win or loss plus the given kills
	/// and headshots, and writes them back. The parameters hide the fields, hence this.CKills. Map
	/// 2 with 3 wins and 10 kills saved, called with bWin true and CKills 4, ends with 4 wins and
	/// 14 kills under "P.CWinMap2" and "P.CKillsMap2".
	/// </summary>
	public void setCTJ(bool bWin,int CKills,int CHeadShots){
		// After this call the fields hold per-map totals, not the global values initPlayer loaded.
		CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+GameR.mapManager.curMapIndex, 0);
		CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap"+GameR.mapManager.curMapIndex, 0);
		this.CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap"+GameR.mapManager.curMapIndex, 0);
		this.CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap"+GameR.mapManager.curMapIndex, 0);
		if(bWin){
			CWin ++;
		}else{
			CLost ++;
		}
		this.CKills+=CKills;
		this.CHeadShots+=CHeadShots;
		PreviewLabs.PlayerPrefs.SetInt("P.CWinMap"+GameR.mapManager.curMapIndex, CWin);
		PreviewLabs.PlayerPrefs.SetInt("P.CLostMap"+GameR.mapManager.curMapIndex, CLost);
		PreviewLabs.PlayerPrefs.SetInt("P.CKillsMap"+GameR.mapManager.curMapIndex , this.CKills);
		PreviewLabs.PlayerPrefs.SetInt("P.CHeadShotsMap"+GameR.mapManager.curMapIndex, this.CHeadShots);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Only reads: it fills the C fields with the totals for mapIndex, using 0 where nothing is
	/// saved, and writes nothing.
	/// </summary>
	public void getCTJ(int mapIndex){
		CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+mapIndex, 0);
		CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap"+mapIndex, 0);
		CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap"+mapIndex, 0);
		CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap"+mapIndex, 0);
		
	
	}
/****************************************************11************************/
	public void setEWin(int EWin) {
		this.EWin = EWin;
		PreviewLabs.PlayerPrefs.SetInt(PlayerREWin, EWin);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setELost(int ELost) {
		this.ELost = ELost;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRELost, ELost);
        PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setEKills(int EKills) {
		this.EKills = EKills;
		PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setEHeadShots(int EHeadShots) {
		this.EHeadShots = EHeadShots;
		PreviewLabs.PlayerPrefs.SetInt(PlayerREHeadShots, EHeadShots);
		PreviewLabs.PlayerPrefs.Flush();
	}
	public void setETJ(bool bWin,int EKills,int EHeadShots){
		// The best kill count, in the field and saved, is replaced only when EKills is greater.
		if(EKills>this.EKills){
			this.EKills = EKills;
            PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
		}
		// The flush runs even when nothing was written.
		PreviewLabs.PlayerPrefs.Flush();

	}
/****************************************************22************************/
	public void setSWin(int SWin) {
		this.SWin = SWin;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, SWin);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setSLost(int SLost) {
		this.SLost = SLost;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, SLost);
					PreviewLabs.PlayerPrefs.Flush();}
	
	public void setSKills(int SKills) {
		this.SKills = SKills;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, SKills);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setSHeadShots(int SHeadShots) {
		this.SHeadShots = SHeadShots;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, SHeadShots);
		PreviewLabs.PlayerPrefs.Flush();
			}
	/// <summary>
	/// Adds to the running totals loaded by initPlayer, not to per-map ones, then saves them under
	/// the global S keys. The parameters hide the fields of the same name.
	/// </summary>
	public void setSTJ(bool bWin,int SKills,int SHeadShots){
		if(bWin){
			SWin++;
		}else{
			SLost++;
		}
		this.SKills+=SKills;
		this.SHeadShots+=SHeadShots;
		
		// All four values are written even if only some changed, then flushed once.
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, SWin);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, SLost);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, this.SKills);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, this.SHeadShots);
		PreviewLabs.PlayerPrefs.Flush();
	}
/****************************************************33************************/
	public void setKWin(int KWin) {
		this.KWin = KWin;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, KWin);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setKLost(int KLost) {
		this.KLost = KLost;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, KLost);
				PreviewLabs.PlayerPrefs.Flush();

	}
	
	public void setKKills(int KKills) {
		this.KKills = KKills;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, KKills);
				PreviewLabs.PlayerPrefs.Flush();

	}
	
	public void setKHeadShots(int KHeadShots) {
		this.KHeadShots = KHeadShots;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, KHeadShots);
				PreviewLabs.PlayerPrefs.Flush();

	}
	/// <summary>
	/// Same pattern as setSTJ, using the K keys.
	/// </summary>
	public void setKTJ(bool bWin,int KKills,int KHeadShots){
		if(bWin){
			KWin++;
		}else{
			KLost++;
		}
		this.KKills+=KKills;
		this.KHeadShots+=KHeadShots;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, KWin);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, KLost);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, this.KKills);
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, this.KHeadShots);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// kc is added to the running total, so a negative kc lowers it.
	/// </summary>
	public void addKillCount(int kc){
		killCount+=kc;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRKillCount, killCount);
        PreviewLabs.PlayerPrefs.Flush();
	}



	/// <summary>
	/// Goes through deflevel so defensePower is recomputed. The plain level is saved under
	/// PlayerRLevel, which initPlayer reads back into deflevel.
	/// </summary>
	public void setDefLevel(int level)
	{
		deflevel=level;
		PreviewLabs.PlayerPrefs.SetInt(PlayerRLevel, level);
		PreviewLabs.PlayerPrefs.Flush();
	}
 
    public void setLevel(int level)
    {
        this.level = level;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRLevel, level);
		PreviewLabs.PlayerPrefs.Flush();
    }
	
	public int getCoins()
    {
       return coins;
    }

    /// <summary>
    /// The property keeps the offset form in memory, while the plain count is saved. initPlayer
    /// passes that count back through the property.
    /// </summary>
    public void setCoins(int coins)
    {
       this.coins = coins;
       PreviewLabs.PlayerPrefs.SetInt(PlayerRCoins, coins);
	   PreviewLabs.PlayerPrefs.Flush();
    }
    public float getDefense()
    {
        return defense;
    }

    /// <summary>
    /// Same split as setCoins: the offset form is kept in memory and the plain value is saved.
    /// </summary>
    public void setDefense(float defense)
    {
       this.defense = defense;
       PreviewLabs.PlayerPrefs.SetFloat(PlayerRDefense, defense);
	   PreviewLabs.PlayerPrefs.Flush();
    }


    public int getCurSelectedGun()
    {
       return curSelectedGun;
    }

    /// <summary>
    /// Saved at once and read back by initPlayer.
    /// </summary>
    public void setCurSelectedGun(int curSelectedGun)
    {
       this.curSelectedGun = curSelectedGun;
	   PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedGun, curSelectedGun);
	   PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCurSelectedMainGun()
    {
        return curSelectedMainGun;
    }

    public void setCurSelectedMainGun(int curSelectedMainGun)
    {
        this.curSelectedMainGun = curSelectedMainGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedMainGun, curSelectedMainGun);
		PreviewLabs.PlayerPrefs.Flush();
    }

    public int getCurSelectedSubGun()
    {
        return curSelectedSubGun;
    }

    public void setCurSelectedSubGun(int curSelectedSubGun)
    {
        this.curSelectedSubGun = curSelectedSubGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedSubGun, curSelectedSubGun);
		PreviewLabs.PlayerPrefs.Flush();
    }

	public void setLevelUpgrade(float lu){
		levelUpgrade =lu;
		PreviewLabs.PlayerPrefs.SetFloat(PlayerRLevelUpgrade, lu);	
		PreviewLabs.PlayerPrefs.Flush();
	}
    public float getBlood()
    {
       return blood;
    }

    public void setBlood(float blood)
    {
        this.blood = blood;
    }

    public float ReduceBlood(float rblood)
    {
        blood += rblood;
        return blood;
    }

    public void AddBlood(float ablood)
    {
        blood += ablood;
    }
    
	public void SetPlayerManager(PlayerRManager pm){
		playerManager = pm;
	}

    //set head
    public void setHead(int head)
    {
        // Saved under "P.head", which initPlayer loads with a default of 0.
        this.head = head;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRHead, head);
		PreviewLabs.PlayerPrefs.Flush();
	}
	 //set name
    public void setName(string name)
    {
        this.name = name;
        PreviewLabs.PlayerPrefs.SetString(PlayerRName, name);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	
	 //set pid
    public void setPid(string pid)
    {
        this.pid = pid;
        PreviewLabs.PlayerPrefs.SetString(PlayerRPid, pid);
		PreviewLabs.PlayerPrefs.Flush();
		
	}
	//set devn
    public void setDevn(string devn)
    {
        this.devn = devn;
        PreviewLabs.PlayerPrefs.SetString(PlayerRDevn, devn);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Saved under "p.bdata", which initPlayer reads back with a default of true.
	/// </summary>
	public void setData(bool bd)
	{
		data=bd;
		PreviewLabs.PlayerPrefs.SetBool(DATA, bd);
		PreviewLabs.PlayerPrefs.Flush();
	}

    /// <summary>
    /// SetPlayerManager can later replace the manager created here.
    /// </summary>
    public PlayerR()
    {
        playerManager = new PlayerRManager();
        initPlayer();
    }

    /// <summary>
    /// Each value is read with a default that applies when nothing is saved. coins, defense and
    /// deflevel are assigned through their properties, so the offsets and defensePower are applied.
    /// </summary>
    public void initPlayer()
    {
		
		data=PreviewLabs.PlayerPrefs.GetBool(DATA, true);
		
		// On a first run the player starts with the 1111111111 coins given as the default here.
		coins=PreviewLabs.PlayerPrefs.GetInt(PlayerRCoins, 1111111111);

		
		// Ad removal reads as true when nothing is saved.
		bRemoveAds = PreviewLabs.PlayerPrefs.GetBool(bRemoveAdsStr, true);
        defense = PreviewLabs.PlayerPrefs.GetFloat(PlayerRDefense , 0);
		
		// Each gun comes from its own key. The gun and sub gun default to 4, the main gun to 3.
		curSelectedGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedGun , 4);
		curSelectedMainGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedMainGun , 3);
		curSelectedSubGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedSubGun , 4);
	
		// With nothing saved, level 0 gives a defensePower of 1.0.
		deflevel = PreviewLabs.PlayerPrefs.GetInt(PlayerRLevel , 0);
        // The value saved by setLevelUpgrade is read into deflevelUpgrade.
        deflevelUpgrade = PreviewLabs.PlayerPrefs.GetFloat(PlayerRLevelUpgrade , 0);
		
		// These are the global C totals, and setCTJ and getCTJ later replace them with per-map
		// values.
		CWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRCWin ,0);
		CLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRCLost  ,0);
		CKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRCKills  ,0);
		CHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRCHeadShots  ,0);
		
		
		EWin = PreviewLabs.PlayerPrefs.GetInt(PlayerREWin  ,0);
		ELost = PreviewLabs.PlayerPrefs.GetInt(PlayerRELost  ,0);
		EKills = PreviewLabs.PlayerPrefs.GetInt(PlayerREKills  ,0);
		EHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerREHeadShots  ,0);
		
		SWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRSWin  ,0);
		SLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRSLost  ,0);
		SKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRSKills  ,0);
		SHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRSHeadShots  ,0);
		
		KWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRKWin  ,0);
		KLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRKLost  ,0);
		KKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRKKills  ,0);
		KHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRKHeadShots  ,0);

		head = PreviewLabs.PlayerPrefs.GetInt(PlayerRHead ,0);
		
		name = PreviewLabs.PlayerPrefs.GetString(PlayerRName ,string.Empty);
		devn = PreviewLabs.PlayerPrefs.GetString(PlayerRDevn ,string.Empty);
		// pid falls back to the literal "pid", while name and devn fall back to empty strings.
		pid  = PreviewLabs.PlayerPrefs.GetString(PlayerRPid ,"pid");
		
		bGift1 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift1 , false);
		bGift2 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift2 , false);
		bGift3 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift3 , false);
		
		// rateCount and killCount resume from their saved totals, so AddRateCount and addKillCount
		// keep counting up across sessions.
		rateCount = PreviewLabs.PlayerPrefs.GetInt(rateCountStr , 0);
		killCount =  PreviewLabs.PlayerPrefs.GetInt(PlayerRKillCount , 0);
    }
}
