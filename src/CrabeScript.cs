using UnityEngine;

/// <summary>
/// Crab enemy; disabled keeps it off even when seen.
/// </summary>
public class CrabeScript : MonoBehaviour
{
	public bool disabled;
}
