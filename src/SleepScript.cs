/*
 * Switches an object between a sleeping look and an awake look. Start picks the awake shader from
 * currShader. DisableEnemy puts every renderer on the grey shader, plays the animator, disables it
 * 0.1 s later, starts the particles and sets sleep; EnableEnemy undoes each of these steps.
 */
using UnityEngine;

public class SleepScript : MonoBehaviour 
{
	public ParticleSystem particlesSleep;
	public Renderer[] allRend;
	public bool sleep;
	public Animator myAnim;

	public enum type
	{
		normal,
		outline,
		rim,
	}
	public type currShader;

	Shader myShader;

	void Awake()
	{
		// When no renderers are assigned, every child MeshRenderer is used.
		if(allRend.Length == 0)
		{
			allRend = this.GetComponentsInChildren<MeshRenderer>();
		}
	}

	void Start ()
	{
		if (currShader == type.normal)
		{
			myShader = RenderStaticScript.SHADER_NORMAL;
		}
		else if (currShader == type.outline)
		{
			myShader = RenderStaticScript.SHADER_NORMAL_OUTLINE;
		}
		else if (currShader == type.rim)
		{
			myShader = RenderStaticScript.SHADER_RIM_SPECULAR;
		}
	}

	public void DisableEnemy ()
	{
		for(int i = 0; i< allRend.Length; i++)
		{
			// Reading .material gives each renderer its own material instance, so the shared
			// material keeps its shader.
			allRend[i].material.shader = RenderStaticScript.SHADER_GREY;
		}

		if(myAnim)
		{
			myAnim.Play(0);
			// The animator is switched off only when LateDisable runs, so the played state gets
			// 0.1 s before it freezes.
			Invoke("LateDisable", 0.1f);
		}

		particlesSleep.Play();
		sleep = true;
	}

	void LateDisable()
	{
		myAnim.enabled = false;
	}

	public void EnableEnemy()
	{
		for (int i = 0; i < allRend.Length; i++)
		{
			allRend[i].material.shader = myShader;
		}

		if (myAnim)
		{
			myAnim.enabled = true;
		}

		particlesSleep.Stop();
		sleep = false;
	}
}
