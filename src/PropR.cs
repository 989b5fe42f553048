/// <summary>
/// A piece of gear. Its count and damage are saved under keys built from its name and loaded when
/// it is made.
/// </summary>
public class PropR
{
	public const string PropCount = "Pr.count";
	public const string PropDamage = "Pr.damage";
	public string name;
	private int count;
	private int damage;
	
	public PropR(string name){
		this.name = name;
		count = PreviewLabs.PlayerPrefs.GetInt(PropCount+name, 0);
		damage = PreviewLabs.PlayerPrefs.GetInt(PropDamage+name, 0);
	}
	
	public int getCount(){
		return count;
	}
	
	public int getDamage(){
		return damage;
	}
	
	/// <summary>
	/// With flush false the value reaches the save file with the next Flush.
	/// </summary>
	public void setCount(int count, bool flush){
		this.count = count;
		PreviewLabs.PlayerPrefs.SetInt(PropCount+name, count);
		if(flush){
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	public void setDamage(int damage, bool flush){
		this.damage = damage;
		PreviewLabs.PlayerPrefs.SetInt(PropDamage+name, damage);
		if(flush){
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
}
