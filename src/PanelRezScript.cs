using UnityEngine;

/// <summary>
/// Revive panel, shown when the run is lost.
/// </summary>
public class PanelRezScript : MonoBehaviour
{
	/// <summary>
	/// Closes the panel so the run goes on.
	/// </summary>
	public void ForceRez()
	{
		gameObject.SetActive(false);
	}
}
