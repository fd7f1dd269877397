/*
 * Shows four pulsing, spinning circle planes on the player's hand, whose material shows the
 * current power and whether its projectile or ghost is out. Update picks a material from
 * FPSInputController every frame. When it differs from the last one, Update assigns it to all
 * circles, sets their spin and restarts a fade-in. Each frame every circle also gets a tint,
 * scale, position and rotation from its staggered phase, and is reparented under the hand's
 * Animation object when needed.
 */
using UnityEngine;

public class HandEffects : MonoBehaviour
{
	public GameObject hand;

	Material material;
	public Material materialDefualt;
	public Material materialTeleport;
	public Material materialTeleportActive;
	public Material materialGravity;
	public Material materialGravityReversed;
	public Material materialPlatform;
	public Material materialPlatformActive;
	public Material materialSplit;
	public Material materialSplitActive;

	/// <summary>
	/// Base distance along the hand's local X, added to the per-hand offset; over one pulse each
	/// circle slides outward by 0.25 from there.
	/// </summary>
	float offset = 0.28f;
	CircleEffect[] circles;
	float timeSinceChange;

	FPSInputController fpsInputController;

	void Awake()
	{
		fpsInputController = GetComponent<FPSInputController>();
	}

	void Start()
	{
		circles = new CircleEffect[4];
		for (int i = 0; i < circles.Length; i++)
		{
			circles[i].rotation = Random.value * 360f;
			// The offsets 0, 0.25, 0.5 and 0.75 spread the circles evenly over one pulse cycle.
			circles[i].timeOffset = i * (1.0f / circles.Length);
			GameObject circle = circles[i].gameObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
			
			// The collider is removed so the planes take no part in physics; renderers stay off
			// until a material is assigned.
			Destroy(circle.GetComponent<MeshCollider>());
			circle.layer = LayerMask.NameToLayer("EffectsHand");
			MeshRenderer meshRenderer = circle.gameObject.GetComponent<MeshRenderer>();
			meshRenderer.enabled = false;
		}
	}

	void Update()
	{
		// Stays the default unless one of the powers below matches; a null material is allowed and
		// hides the circles.
		Material m = materialDefualt;
		float speed = 1;

		if (fpsInputController.power == PowerupType.GRAVITY)
		{
			if (Physics.gravity.y < 0)
			{
				m = materialGravity;
			}
			else
			{
				m = materialGravityReversed;
			}
		}
		else if (fpsInputController.power == PowerupType.TELEPORT)
		{
			if (fpsInputController.activeTeleportProjectile != null)
			{
				m = materialTeleportActive;
				speed = 3f;
			}
			else
			{
				m = materialTeleport;
			}
		}
		else if (fpsInputController.power == PowerupType.SPLIT)
		{
			if (fpsInputController.splitGhost != null)
			{
				m = materialSplitActive;
				speed = 3f;
			}
			else
			{
				m = materialSplit;
			}
		} else if (fpsInputController.power == PowerupType.SPAWNING_PLATFORM) {
			if (fpsInputController.activePlatformProjectile != null) {
				m = materialPlatformActive;
				speed = 3f;
			}
			else {
				m = materialPlatform;
			}
		}

		// Assigning only on change restarts timeSinceChange, which fades the tint in over 0.2
		// seconds through the factor of 5 below.
		if (material != m)
		{
			material = m;
			timeSinceChange = Time.time;
			for (int i = 0; i < circles.Length; i++)
			{
				MeshRenderer mr = circles[i].gameObject.GetComponent<MeshRenderer>();
				mr.material = material;
				mr.enabled = material != null;
				// Gravity circles all spin the same way, at 260 normally and -1040 with reversed
				// gravity; other powers alternate +260 and -260 by index.
				if (fpsInputController.power == PowerupType.GRAVITY) {
					circles[i].rotationSpeed = 260;
					if (Physics.gravity.y > 0) {
						circles[i].rotationSpeed = -circles[i].rotationSpeed * 4;
					}
				} else {
					circles[i].rotationSpeed = 260f;
					if (i % 2 == 1)
					{
						circles[i].rotationSpeed = -circles[i].rotationSpeed;
					}
				}
			}
		}

		for (int i = 0; i < circles.Length; i++)
		{
			float cycle = 1f;
			// With cycle 1, p falls from 1 to 0 over each period of 1/speed seconds, and sin(p·π)
			// is 0 at both ends and 1 midway, so each circle fades in and out. For example, t =
			// 2.25 gives phase 2, p = 0.75 and a tint of about 0.71.
			float t = Time.time * speed + (circles[i].timeOffset * cycle);
			float phase = Mathf.Floor(t / cycle);
			float p = 1f - ((t - (phase * cycle)) / cycle);
			
			Color tintColor = Color.white * Mathf.Sin(p * Mathf.PI);
			tintColor = tintColor * Mathf.Min((Time.time - timeSinceChange) * 5f, 1f);
			
			MeshRenderer meshRenderer = circles[i].gameObject.GetComponent<MeshRenderer>();
			// Reading .material gives each renderer its own material instance, so each circle's
			// tint is independent.
			meshRenderer.material.SetColor("_TintColor", tintColor);

			// Looked up every frame, so the circles follow whichever hand object holds the
			// Animation.
			Transform handTransform = hand.GetComponentInChildren<Animation>().gameObject.transform;
			if (circles[i].gameObject.transform.parent != handTransform)
			{
				circles[i].gameObject.transform.parent = handTransform;
			}

			// Scale and offset come from per-hand tables indexed by CharacterView.selectedHand.
			float baseScale = 0.03f * CharacterView.handEffectScales[CharacterView.selectedHand];
			circles[i].gameObject.transform.localScale = Vector3.one * baseScale;
			// The spin gets up to 100 extra degrees per second while p is high, early in each
			// pulse.
			circles[i].rotation += (circles[i].rotationSpeed + p * 100f) * Time.deltaTime;
			circles[i].gameObject.transform.localPosition = Vector3.zero + new Vector3(0.035f + CharacterView.handEffectBaseOffsets[CharacterView.selectedHand] + offset - 0.25f * p, 0f, 0f);
			circles[i].gameObject.transform.localRotation = Quaternion.Euler(circles[i].rotation, 0f, 90f);
		}
	}

	struct CircleEffect
	{
		public GameObject gameObject;
		public float rotation;
		public float rotationSpeed;
		public float timeOffset;
	}
	
}
