using UnityEngine;

/// <summary>
/// The two result marks shown over the round.
/// </summary>
public class QDT : MonoBehaviour
{
	public GameObject mark1;
	public GameObject mark2;
	
	public static QDT qdt;
	
	void Start ()
	{
		qdt = this;
	}
	
	public void ShowResult(bool show1, bool show2){
		mark1.SetActive(show1);
		mark2.SetActive(show2);
	}
}
