using UnityEngine;

/// <summary>
/// Pause panel; an interstitial ad blocks it through canPause.
/// </summary>
public class PanelPauseScript : MonoBehaviour
{
	public bool canPause = true;

	void Start()
	{
		GameObject.Find("AdsManager").GetComponent<AdsManagerScript>().DefinePausePanel(this);
	}
}
