using UnityEngine;

/// <summary>
/// State of the level being played.
/// </summary>
public class LevelDataScript : MonoBehaviour
{
	public bool TimerStart;

	public void StartTimer()
	{
		TimerStart = true;
	}
}
