using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Montre ou cache le joypad
/// </summary>
public class ShowJoystickScript : MonoBehaviour
{
	public Image joystick;
	public Image thumb;
	
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Affiche le joypad
	/// </summary>
	public void ShowAll()
	{
		joystick.enabled = true;
		thumb.enabled = true;

	}
	
	/// <summary>
	/// Cache le joypad
	/// </summary>
	public void HideAll()
	{
		joystick.enabled = false;
		thumb.enabled = false;
	}
}
