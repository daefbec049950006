using UnityEngine;

/// <summary>
/// Panel offering a ground boost.
/// </summary>
public class PanelBoostScript : MonoBehaviour
{
	public PlayerController player;

	public void RewardBoost()
	{
		player.BoostGroundSpeed();
		gameObject.SetActive(false);
	}
}
