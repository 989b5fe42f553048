/*
 * Builds a fixed list of five MapR entries, tracks which one is current, and places the current
 * map's prefab in the scene. The constructor runs InitMaps, so the list is full before any lookup.
 * setMapsRref must attach the prefabs before CreateMap is used. The current map is a 1-based
 * number, while GetMapByIndex takes a 0-based list position, and getZombieModeMap turns a level
 * into a map number through a ten-entry table.
 */
using UnityEngine;
using System.Collections;

public class MapManagerR
{
	private GameResR gameRes;
	public MapR curUnlockMap;
	/// <summary>
	/// Holds MapR objects in the order InitMaps adds them, so a map's list position equals the
	/// value passed to its setIndex.
	/// </summary>
	public ArrayList maps = new ArrayList();
	private int curMapIndex1 = 3;
	
	public MapManagerR(){
		InitMaps();
	}
	
	public int curMapIndex{
		get{
			return curMapIndex1;
		}
		set{
			curMapIndex1 = value;
		}
	}
	
	public void SetCurMapIndex(int cmi){
		curMapIndex = cmi;
	}
	
	public int GetCurMapIndex(){
		return curMapIndex;
	}
	
	/// <summary>
	/// Each array has 20 entries and is given to a map's posPlayerAtUp by reference, so map5 and
	/// map2 share one array.
	/// </summary>
	public bool[] posPlayerAtUpMap1 = new bool[]{false,false,false,false,false,true,true,false,false,false,false,false,false,false,false,true,false,false,false,false};
	public bool[] posPlayerAtUpMap2 = new bool[]{true,false,false,false,false,false,true,false,false,false,true,true,false,true,false,true,false,true,false,true};
	public bool[] posPlayerAtUpMap3 = new bool[]{true,true,true,true,true,true,true,true,true,true,false,true,false,true,false,true,false,true,false,true};
	public bool[] posPlayerAtUpMap4 = new bool[]{false,false,true,false,false,false,false,true,false,false,false,true,true,true,true,true,true,true,true,true};
	public bool[] posPlayerMoveMap1 = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public bool[] posPlayerMoveMap2 = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public bool[] posPlayerMoveMap3 = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public bool[] posPlayerMoveMap4 = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public int[] mapMaping = new int[]{9,10,7,8,5,6,11,12,13,14};
	/// <summary>
	/// setSpriteName comes before setActive and initMap because both build the saved key from
	/// spriteName. Maps one to four call setActive(true), which saves true, so initMap reads true
	/// back. map5 skips that call and keeps whatever was saved for "map3t", or false if nothing
	/// was.
	/// </summary>
	public void InitMaps(){
		MapR map1 = new MapR();
		map1.setName("Hot Desert");
		map1.setIndex(0);
		map1.setPrice(20000);
		map1.setSpriteName("map1");
		map1.playerPosCount = 8;
		map1.setActive(true);
		map1.posPlayerAtUp = posPlayerAtUpMap1;
		map1.initMap();
		maps.Add(map1);
		
		MapR map2 = new MapR();
		map2.setName("Middle East");
		map2.setIndex(1);
		map2.setPrice(20000);
		map2.setSpriteName("map2");
		map2.playerPosCount = 8;
		map2.setActive(true);
		map2.posPlayerAtUp = posPlayerAtUpMap2;
		map2.initMap();
		maps.Add(map2);
		
		MapR map3 = new MapR();
		map3.setName("Industrial");
		map3.setIndex(2);
		map3.setPrice(20000);
		map3.setSpriteName("map3");
		map3.playerPosCount = 8;
		map3.setActive(true);
		map3.posPlayerAtUp = posPlayerAtUpMap3;
		map3.initMap();
		maps.Add(map3);
		
		MapR map4 = new MapR();
		map4.setName("Chemistry");
		map4.setIndex(3);
		map4.setPrice(21000);
		map4.setSpriteName("map4");
		map4.playerPosCount = 8;
		map4.setActive(true);
		map4.posPlayerAtUp = posPlayerAtUpMap4;
		map4.initMap();
		maps.Add(map4);
		
		MapR map5 = new MapR();
		map5.setName("map5");
		map5.setIndex(4);
		map5.setPrice(22000);
		map5.setSpriteName("map3t");
		map5.posPlayerAtUp = posPlayerAtUpMap2;
		map5.initMap();
		maps.Add(map5);
		
		curMapIndex = 1;
	}
	public MapR GetCurMap(){
		// curMapIndex is 1-based here: a value of 1 returns maps[0].
		return (MapR)maps[curMapIndex - 1];
	}
	
	public MapR GetMapByIndex(int index){
		return (MapR)maps[index];
	}
	
	public void CreateMap(){
		Object.Instantiate(GetCurMap().getPref());
	}

	public void ClearAllMaps(){
		// The local array hides the maps field. Only scene objects tagged MAP are destroyed, and
		// the MapR list stays as it is.
		GameObject[] maps = GameObject.FindGameObjectsWithTag ("MAP");
		foreach(GameObject go in maps) {
			Object.Destroy(go.gameObject);
		}
	}
	
	public void SetCurUnlockMap(MapR map){
		curUnlockMap = map;
	}
	
	/// <summary>
	/// Each setActive call saves and flushes, so this writes one flag per map.
	/// </summary>
	public void UnlockAllMaps(){
		for(int i=0;i<maps.Count;i++){
			((MapR)(maps[i])).setActive(true);
		}
	}
	
	
	public void setMapsRref(GameObject[] mapsO){
		// Prefabs are matched to maps by position, so mapsO must not be longer than the five-entry
		// list.
		for(int i=0;i<mapsO.Length;i++){
			((MapR)(maps[i])).setPref(mapsO[i]);
		}
	}
	
	/// <summary>
	/// level must be 1 or more. Level 12 gives index 1, entry 10, result 11, and level 10 gives
	/// index 9, entry 14, result 15.
	/// </summary>
	public int getZombieModeMap(int level){
		int index = (level-1) % 10;
		return mapMaping[index]+1;
	}
	
	
}
