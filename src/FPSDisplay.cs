/*
 * Writes the rate of the last frame alone, in whole frames per second, to a UI text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
	public int avgFrameRate;
	public Text display_Text;

	public void Update()
	{
		float current = 0;
		// Unscaled time keeps the rate right when timeScale changes; the cast truncates, so 0.016
		// s gives 62, not 62.5.
		current = (int)(1f / Time.unscaledDeltaTime);
		avgFrameRate = (int)current;
		display_Text.text = avgFrameRate.ToString() + " FPS";
	}
}
