/*
 * Collectible star triggered by the first entry of a collider tagged Player and named Voulpy. It
 * plays the sound at the camera, crossfades to catch_stars, stores "stars_" plus value as 1 in
 * PlayerPrefs and hides the object 2 seconds later; once stops repeats during that delay.
 */
using UnityEngine;

public class StarScript : MonoBehaviour
{
	public AudioClip sound;
	public int value;
	public Material grey_material;
	Animator animator;

	bool once;
	

	void Awake ()
	{
		animator = this.GetComponentInChildren<Animator>();
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && other.name == "Voulpy" && !once)
		{
			once = true;
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, 0.5f);
			animator.CrossFade("catch_stars", 0.3f);
			PlayerPrefs.SetInt("stars_" + value, 1);
			Invoke("hideStars", 2.0f);
		}
	}

	void hideStars()
	{
		this.gameObject.SetActive(false);
	}
}
