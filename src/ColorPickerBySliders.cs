using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour {
	public Color color;

	// for Red, Green and Blue sliders
	public Slider redSlider;
	public Slider greenSlider;
	public Slider blueSlider;

	/// <summary>
	/// Rebuilt every frame from slider values in the 0 to 1 range, with alpha fixed at 1.
	/// </summary>
	public void Update() {
		// set new color from the sliders
		color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
	}
}
