using UnityEngine;

/// <summary>
/// A level's entry on the world menu.
/// </summary>
public class WorldMenuLevelScript : MonoBehaviour
{
	public int level;
}
