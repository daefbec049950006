/*
 * Maps a text id to a fixed English string through a switch; an id with no case, such as 0, 107 or
 * any negative, gives string.Empty instead of throwing.
 */
using UnityEngine;

/// <summary>
/// Texts shown to the player, by id.
/// </summary>
public class LanguageScript : MonoBehaviour
{
	public static string get_string(int id)
	{
		switch (id)
		{
			case 61: return "Max";
			case 102: return "Tap twice to jump higher!";
			case 103: return "Jump on the monsters!";
			case 104: return "Jump against the wall!";
			case 105: return "Well done!";
			case 106: return "Hello, I am Bernard!";
			case 109: return "Catch the seagull to fly!";
			case 110: return "Use the TNT to blow it up!";
			case 111: return "Take the nitro to run faster!";
			default: return string.Empty;
		}
	}
}
