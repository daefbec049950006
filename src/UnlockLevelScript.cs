using UnityEngine;

/// <summary>
/// Panel that unlocks a level.
/// </summary>
public class UnlockLevelScript : MonoBehaviour
{
	public int level;

	public void ForceBuy()
	{
		PlayerPrefs.SetInt("level_unlocked_" + level, 1);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
