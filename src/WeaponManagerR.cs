/// <summary>
/// Passes getCurSelectedSubGun through to the player held by PlayerRManager.
/// </summary>
public class WeaponManagerR
{
	public int getCurSelectedSubGun(){
		return PlayerRManager.player.getCurSelectedSubGun();
	}
}
