/*
 * Looks up the scene object named Voulpy in Awake and keeps its transform in voulpy.
 */
using UnityEngine;

public class ShowShapeScript : MonoBehaviour
{
	Transform voulpy;
	void Awake ()
	{
		voulpy = GameObject.Find("Voulpy").transform;
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	void LateUpdate ()
	{
		
	}

	void FixedUpdate()
	{
	}
}
