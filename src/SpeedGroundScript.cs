/*
 * Boost pad: the first object tagged Player to enter the trigger gets BoostGroundSpeed on its
 * PlayerController, plus the sound and each activateBoost animation. onlyOnce makes the pad ignore
 * every later entry.
 */
using UnityEngine;

public class SpeedGroundScript : MonoBehaviour 
{
	public AudioSource clipSpeed;
	public Animator [] animGround;
	
	bool onlyOnce;

	void Start ()
	{
		
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(onlyOnce)
			return;

		if(other.gameObject.tag == "Player")
		{
			clipSpeed.Play();
			onlyOnce = true;
			// Throws if the tagged collider has no PlayerController component.
			other.GetComponent<PlayerController>().BoostGroundSpeed();

			for(int i = 0; i<animGround.Length; i++)
			{
				animGround[i].Play("activateBoost");
			}
		}
	}
}
