/*
 * Makes an object's material flash brighter for a quarter second after it starts, then restores
 * plain white and removes this component. The material comes from a MeshRenderer, or else from a
 * SkinnedMeshRenderer, and an optional Speaker receives the same blink value.
 */
using System;
using UnityEngine;

public class JumpPlateBlink : MonoBehaviour
{
	private Material material;
	private float startTimestamp;
	private Speaker speaker;

	private void Awake()
	{
		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		if (meshRenderer)
		{
			material = meshRenderer.material;
		}
		else
		{
			SkinnedMeshRenderer skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
			material = skinnedMeshRenderer.material;
		}
		speaker = GetComponent<Speaker>();
	}

	private void Start()
	{
		startTimestamp = Time.time;
	}

	private void Update()
	{
		float elapsed = Time.time - startTimestamp;
		if (elapsed < 0.25f)
		{
			// The blink is half a sine wave over 0.25 s. At elapsed 0.125 the blink is 1 and the
			// tint is white times 2.5, while at both ends it is 0 and the tint is white times 1.
			float blink = Mathf.Sin(elapsed / 0.25f * (float)Math.PI);
			Color tint = Color.white * (1f + blink * 1.5f);
			material.SetColor("_TintColor", tint);
			if (speaker)
			{
				speaker.blinkValue = blink;
			}
		}
		else
		{
			if (speaker)
			{
				speaker.blinkValue = 0f;
			}
			material.SetColor("_TintColor", Color.white);
			// Only the component is destroyed, so the object keeps the restored white tint.
			UnityEngine.Object.Destroy(this);
		}
	}
}
