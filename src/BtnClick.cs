using UnityEngine;

/// <summary>
/// On each button. NGUI sends OnClick on a tap, and the panels read the name of the button last
/// tapped.
/// </summary>
public class BtnClick : MonoBehaviour
{
	public static string btnname;
	
	void OnClick ()
	{
		btnname = gameObject.name;
	}
}
