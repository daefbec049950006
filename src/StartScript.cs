/*
 * Starting gun for a level: when a collider tagged Player enters while LevelDataScript reports
 * TimerStart as false, it plays the shot sound, particles and fire animation and calls StartTimer.
 * Awake needs an object named LevelData in the scene.
 */
using UnityEngine;

public class StartScript : MonoBehaviour
{
	public Animator gunAnim;
	public ParticleSystem playParticles;
	AudioSource pistolAudio;
	
	LevelDataScript levelData;
	void Awake ()
	{
		levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		pistolAudio = this.GetComponent<AudioSource>();
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && levelData.TimerStart == false)
		{
			pistolAudio.Play();
			playParticles.Play();
			gunAnim.Play("fire");
			levelData.StartTimer();
		}
	}
}
