/// <summary>
/// Holds the gear the player wears.
/// </summary>
public class PropManagerR
{
	private PropR curSelectedArmor = new PropR("armor");
	private PropR curSelectedGloves = new PropR("gloves");
	
	public PropR getCurSelectedArmor(){
		return curSelectedArmor;
	}
	
	public PropR getCurSelectedGloves(){
		return curSelectedGloves;
	}
}
