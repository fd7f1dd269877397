using UnityEngine;

/// <summary>
/// Plays an After Effects composition on the layers of a comic strip page. Each layer of the
/// composition poses the child of this object that has its name, frame by frame. The playhead
/// stops at the last frame and the page's owner decides what comes next.
/// </summary>
public class AfterEffectAnimation : MonoBehaviour {
	/// <summary>
	/// duration and step are in seconds (step is one frame); a layer shows from its start to its
	/// end time and has one property sample per frame from its start.
	/// </summary>
	public AnimationAE composition;

	public bool isPlaying;
	public int currentFrame;

	public int lastFrame {
		get { return Mathf.Max(0, Mathf.CeilToInt(composition.duration / composition.step) - 1); }
	}

	/// <summary>
	/// Time since frame 0 at the current playing speed.
	/// </summary>
	private float playTime;

	public void GoToAndPlay(int frame) {
		goTo(frame);
		isPlaying = true;
	}

	public void GoToAndStop(int frame) {
		goTo(frame);
		isPlaying = false;
	}

	void Update() {
		if (!isPlaying) {
			return;
		}
		playTime += Time.deltaTime;
		int frame = Mathf.Min((int)(playTime / composition.step), lastFrame);
		if (frame != currentFrame) {
			currentFrame = frame;
			applyFrame();
		}
	}

	private void goTo(int frame) {
		currentFrame = Mathf.Clamp(frame, 0, lastFrame);
		playTime = currentFrame * composition.step;
		applyFrame();
	}

	private void applyFrame() {
		// An empty composition has no layers array.
		if (composition.layers == null) {
			return;
		}
		float time = currentFrame * composition.step;
		foreach (AnimationAELayer layer in composition.layers) {
			Transform layerTransform = transform.Find(layer.name);
			bool shown = time >= layer.start && time < layer.end;
			layerTransform.gameObject.SetActive(shown);
			if (!shown) {
				continue;
			}

			int sample = Mathf.Clamp(Mathf.RoundToInt((time - layer.start) / composition.step), 0, layer.properties.Length - 1);
			AnimationAEProperty property = layer.properties[sample];
			layerTransform.localPosition = new Vector3(property.x, property.y, layerTransform.localPosition.z);
			layerTransform.localRotation = Quaternion.Euler(0f, 0f, property.rotation);
			layerTransform.localScale = new Vector3(property.scaleX, property.scaleY, 1f);

			// A layer without a picture of its own (a group) only moves its children.
			Renderer layerRenderer = layerTransform.GetComponent<Renderer>();
			if (layerRenderer != null) {
				Color color = layerRenderer.material.color;
				color.a = property.alpha;
				layerRenderer.material.color = color;
			}
		}
	}
}
