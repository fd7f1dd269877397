using UnityEngine;

public class PlatformDestroyAnimation : MonoBehaviour {
	[SerializeField]
	private ParticleSystem rocksPS = null;
	[SerializeField]
	private ParticleSystem smokePS = null;
	// Use this for initialization
	void Start () 
	{
	
	}


	// Update is called once per frame
	void Update () 
	{
		// Removes the effect only once both particle systems have stopped.
		if (!rocksPS.isPlaying && !smokePS.isPlaying) 
		{
			Destroy (gameObject);
		}		
	}
}
