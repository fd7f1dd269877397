using UnityEngine;

/// <summary>
/// Smooths an object that moves in fixed steps: it keeps the pose of the last two fixed steps, and
/// each frame gives the pose between them for the frame's time, so what is drawn lags one fixed
/// step behind the simulation but moves evenly. The drawn object is usually a render-only copy of
/// the simulated one (duplicateGameObjectViewHierarchy).
/// </summary>
public class TransformInterpolation {
	private Vector3 previousPosition;
	private Quaternion previousRotation = Quaternion.identity;
	private Vector3 currentPosition;
	private Quaternion currentRotation = Quaternion.identity;
	/// <summary>
	/// Time.fixedTime of the newest sample.
	/// </summary>
	private float currentTime;

	/// <summary>
	/// Builds a copy of source's hierarchy holding only what draws it (meshes and their renderers),
	/// named source.name + "_viewClone", under parent and at source's pose. With overrideVisible the
	/// mesh renderers of source itself are then switched to visible, so the copy can be the only
	/// thing drawn.
	/// </summary>
	public static GameObject duplicateGameObjectViewHierarchy(Transform source, Transform parent, bool overrideVisible, bool visible) {
		GameObject view = copyView(source, parent);
		view.name = source.name + "_viewClone";
		view.transform.position = source.position;
		view.transform.rotation = source.rotation;

		if (overrideVisible) {
			foreach (MeshRenderer meshRenderer in source.GetComponentsInChildren<MeshRenderer>(true)) {
				meshRenderer.enabled = visible;
			}
		}
		return view;
	}

	private static GameObject copyView(Transform source, Transform parent) {
		GameObject copy = new GameObject(source.name);
		copy.layer = source.gameObject.layer;
		copy.transform.SetParent(parent, false);
		copy.transform.localPosition = source.localPosition;
		copy.transform.localRotation = source.localRotation;
		copy.transform.localScale = source.localScale;

		MeshFilter meshFilter = source.GetComponent<MeshFilter>();
		if (meshFilter != null) {
			copy.AddComponent<MeshFilter>().sharedMesh = meshFilter.sharedMesh;
		}
		MeshRenderer meshRenderer = source.GetComponent<MeshRenderer>();
		if (meshRenderer != null) {
			MeshRenderer copyRenderer = copy.AddComponent<MeshRenderer>();
			copyRenderer.sharedMaterials = meshRenderer.sharedMaterials;
			copyRenderer.enabled = meshRenderer.enabled;
		}

		foreach (Transform child in source) {
			copyView(child, copy.transform);
		}
		copy.SetActive(source.gameObject.activeSelf);
		return copy;
	}

	/// <summary>
	/// Both samples become the current pose, so nothing blends in from an earlier one (after a
	/// restart or a spawn).
	/// </summary>
	public static void initTo(TransformInterpolation interpolation, Transform transform) {
		interpolation.currentPosition = transform.position;
		interpolation.currentRotation = transform.rotation;
		interpolation.previousPosition = interpolation.currentPosition;
		interpolation.previousRotation = interpolation.currentRotation;
		interpolation.currentTime = Time.fixedTime;
	}

	/// <summary>
	/// Called once per fixed step, after the step has moved the transform.
	/// </summary>
	public static void addFixedUpdate(TransformInterpolation interpolation, Transform transform) {
		interpolation.previousPosition = interpolation.currentPosition;
		interpolation.previousRotation = interpolation.currentRotation;
		interpolation.currentPosition = transform.position;
		interpolation.currentRotation = transform.rotation;
		interpolation.currentTime = Time.fixedTime;
	}

	public static Vector3 interpolatePosition(TransformInterpolation interpolation) {
		return Vector3.Lerp(interpolation.previousPosition, interpolation.currentPosition, blend(interpolation));
	}

	public static void interpolateTo(TransformInterpolation interpolation, Transform target) {
		float t = blend(interpolation);
		target.position = Vector3.Lerp(interpolation.previousPosition, interpolation.currentPosition, t);
		target.rotation = Quaternion.Slerp(interpolation.previousRotation, interpolation.currentRotation, t);
	}

	/// <summary>
	/// How far the frame's time is past the newest sample, in fixed steps: 0 draws the previous
	/// sample, 1 the newest. An object that stopped sampling stays at its newest pose. With
	/// interpolation off in the settings the newest pose is drawn.
	/// </summary>
	private static float blend(TransformInterpolation interpolation) {
		if (!GameSettings.settings.interpolationEnabled) {
			return 1f;
		}
		return Mathf.Clamp01((Time.time - interpolation.currentTime) / Time.fixedDeltaTime);
	}
}
