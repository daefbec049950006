using UnityEngine;

/// <summary>
/// Saved level and card count of each bonus, kept in PlayerPrefs.
/// </summary>
public class GameSettingsScript : MonoBehaviour
{
	public delegate void RefreshValue();
	public static event RefreshValue OnValueChange;

	/// <summary>
	/// Cards needed to level up, one threshold per level, read at index level - 1.
	/// </summary>
	public int[] levelUpRef = { 2, 5, 10, 20, 35, 50, 75, 100 };

	public int MyLevelSeagull
	{
		get { return PlayerPrefs.GetInt("levelSeagull", 1); }
	}

	public int MyLevelTNT
	{
		get { return PlayerPrefs.GetInt("levelTNT", 1); }
	}

	public int MyLevelNitro
	{
		get { return PlayerPrefs.GetInt("levelNitro", 1); }
	}

	public int GetCurrentSeagull()
	{
		return PlayerPrefs.GetInt("cardsSeagull", 0);
	}

	public int GetCurrentTNT()
	{
		return PlayerPrefs.GetInt("cardsTNT", 0);
	}

	public int GetCurrentNitro()
	{
		return PlayerPrefs.GetInt("cardsNitro", 0);
	}
}
