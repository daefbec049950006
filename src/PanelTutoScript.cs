using UnityEngine;

/// <summary>
/// Shows the tutorial's steps one at a time.
/// </summary>
public class PanelTutoScript : MonoBehaviour
{
	public GameObject[] steps;
	int current = -1;

	/// <summary>
	/// Hides the current step and shows the next; past the last one the tutorial is saved as finished.
	/// </summary>
	public void NextStep()
	{
		if (current >= 0)
		{
			steps[current].SetActive(false);
		}
		current++;
		if (current < steps.Length)
		{
			steps[current].SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("tutoFinish", 1);
		}
	}
}
