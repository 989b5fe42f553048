/*
 * Describes one map: its display data, its prefab, and an unlocked flag and per-level star ranks
 * that are saved in PreviewLabs.PlayerPrefs under keys built from spriteName. initMap loads the
 * flag, while setActive and setMapRank write and flush at once.
 */
using UnityEngine;

public class MapR: Object {
	
	public bool[] posPlayerAtUp = new bool[]{true,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false};
	public bool[] posPlayerMove = new bool[2];
	public const string MapLv = "M.lv";
	public const string MapActive = "M.active";
	public const string MapRank = "M.rank";
	public string name;
	public string spriteName;
	public int index;
	public int price;
	public int playerPosCount;
	public bool active;
	public GameObject pref;
	
	public string getName() {
		return name;
	}

	public void setName(string name) {
		this.name = name;
	}
	public string getSpriteName() {
		return spriteName;
	}

	public void setSpriteName(string spriteName) {
		this.spriteName = spriteName;
	}
	
	public int getIndex() {
		return index;
	}

	public void setIndex(int index) {
		this.index = index;
	}
	
	
	public int getPrice() {
		return price;
	}

	public void setPrice(int price) {
		this.price = price;
	}
	
	
	public bool isActive() {
		return active;
	}

	/// <summary>
	/// The key is "M.active" plus spriteName, so spriteName must be set before this is called.
	/// </summary>
	public void setActive(bool active) {
		this.active = active;
		PreviewLabs.PlayerPrefs.SetBool(MapActive+spriteName, active);
		PreviewLabs.PlayerPrefs.Flush();
	}

	public GameObject getPref() {
		return pref;
	}

	public void setPref(GameObject go) {
		pref = go;
	}
	
	/// <summary>
	/// The key is the prefix, then spriteName, then level, so "map2" at level 3 gives
	/// "M.rankmap23". getMapRank returns 0 when no rank has been saved.
	/// </summary>
	public void setMapRank(int level,int stars){
		PreviewLabs.PlayerPrefs.SetInt(MapRank+spriteName+level, stars);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public int getMapRank(int level){
		return PreviewLabs.PlayerPrefs.GetInt(MapRank+spriteName+level, 0);
	}
	
	public void initMap(){
		
		active = PreviewLabs.PlayerPrefs.GetBool(MapActive+spriteName, false);
	}
	
}
