// Plain stand-in for the NGUI widgets the panels use: a label's text and colour, a slider's value
// and a scale tween that does nothing visible here.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color;
}

public class UISlider : MonoBehaviour
{
	private float sliderValue;

	/// Kept within 0..1, as a slider is.
	public float value{
		get{ return sliderValue; }
		set{ sliderValue = System.Math.Clamp(value, 0f, 1f); }
	}
}

public class TweenScale : MonoBehaviour
{
	public void ResetToBeginning(){
	}

	public void PlayForward(){
	}
}
