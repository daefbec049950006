using UnityEngine;

/// <summary>
/// Attaché sur SoundsManager
/// Avec cette instance on peut lancé les sons depuis n'importe quel script
/// </summary>
public class SoundsScript : MonoBehaviour
{
	/// <summary>
	/// Filled lazily by GetInstance. The name lookup runs only while this is null.
	/// </summary>
	private static SoundsScript instance;
	/// <summary>
	/// Array de sons
	/// </summary>
	public AudioClip[] hitSound;
	public AudioSource[] longSound;

	private Transform cameraTransform;

	/// <summary>
	/// Set in Start. Calls made before Start throw.
	/// </summary>
	void Start ()
	{
		cameraTransform = Camera.main.transform;
	}

	/// <summary>
	/// Joue le son en fonction du numéro et sa puissance
	/// </summary>
	public void PlaySound(int pos, float volume)
	{
		// Only the upper bound is checked, so a negative pos throws.
		if (pos >= hitSound.Length)
		{
			return;
		}

		// soundEffect 0 mutes. A missing key counts as on.
		if (PlayerPrefs.GetInt("soundEffect", 1) == 0)
		{
			return;
		}
		// Played at the camera so distance does not lower the volume.
		AudioSource.PlayClipAtPoint(hitSound[pos], cameraTransform.position, volume);
	}

	public void PLayButton(int pos)
	{
		if (pos >= hitSound.Length)
		{
			return;
		}

		if (PlayerPrefs.GetInt("soundEffect", 1) == 0)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(hitSound[pos], cameraTransform.position, 1.0f);
	}

	public void PlayLong(int pos)
	{
		if (pos >= longSound.Length)
		{
			return;
		}

		if (PlayerPrefs.GetInt("soundEffect", 1) == 0)
		{
			return;
		}
		// A long sound that is already playing is not restarted.
		if (!longSound[pos].isPlaying)
		{
			longSound[pos].Play();
		}
	}

	/// <summary>
	/// Ignores soundEffect, so sounds started before muting can still be stopped.
	/// </summary>
	public void StopLong(int pos)
	{
		if (pos >= longSound.Length)
		{
			return;
		}
		longSound[pos].Stop();
	}

	public void StopAllLong()
	{
		foreach(AudioSource aS in longSound)
		{
			aS.Stop();
		}
	}

	public static SoundsScript GetInstance()
	{
		if (instance == null)
		{
			instance = GameObject.Find("SoundsManager").GetComponent<SoundsScript>();
		}
		return instance;
	}
}
