using UnityEngine;

/// <summary>
/// Voulpy's controller.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public float runSpeed = 10f;

	/// <summary>
	/// A speed pad raises the running speed.
	/// </summary>
	public void BoostGroundSpeed()
	{
		runSpeed += 5f;
	}
}
