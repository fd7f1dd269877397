/*
 * Raises the render queue of this object's material above its shader's default by AddQueue, and
 * falls back to a Projector's material after a short delay when there is no Renderer.
 */
using UnityEngine;

public class FixShaderQueue : MonoBehaviour
{
	public int AddQueue = 1;

	void Start ()
	{
		if(GetComponent<Renderer>() != null)
		{
			// sharedMaterial is shared by every renderer using it, so the new queue applies to all
			// of them; for example, a shader queue of 3000 with AddQueue 1 gives 3001.
			GetComponent<Renderer>().sharedMaterial.renderQueue = GetComponent<Renderer>().sharedMaterial.shader.renderQueue + AddQueue; 
		}		
		else
		{
			//если не нашли - попробуем найти на проекторах
			Invoke("SetProjectorQueue", 0.1f);
		}
	}
		
	void SetProjectorQueue () 
	{
		GetComponent<Projector>().material.renderQueue = GetComponent<Projector>().material.shader.renderQueue + AddQueue; 
	}

	void Update ()
	{
		
	}
}
