/*
 * Bobs a pickup above its starting point and hides it when collected by switching off its
 * collider, renderer, child light and particles and playing a sound. RestartLevelCallback turns
 * those parts back on and sets the character's plate to no powerup. Start calls it for the same
 * reset, while pickup sets the plate to this powerup.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {
	public PowerupType power;
	public GameObject particles;
	Vector3 originalPosition;
	void Start () {
		originalPosition = transform.position;
		RestartLevelCallback ();
	}
	void Update () {
		// Squaring the sine keeps the offset between 0 and 0.2 above the stored start, so the
		// pickup never dips below it.
		transform.position = originalPosition + new Vector3 (0f, Mathf.Pow(Mathf.Sin(Time.time * 4.5f),2)*0.2f, 0f);
	}
	public void pickup(bool byProjectile){
		makeDissapear ();
		if (byProjectile) {
			MetalSign sign = this.GetComponent<MetalSign> ();
			if (sign) {
				MetalSign.playHandAnimation ();
			}
		}
		OneLiners.powerupPickedUp (power);
		CharacterView.instance.changePlate (power,-1);
	}
	public void makeDissapear(){
		gameObject.GetComponent<SphereCollider> ().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		gameObject.GetComponentInChildren<Light> ().enabled = false;
		if (particles) {
			particles.SetActive (false);
		}
		AudioManager.play2DSound (AudioManager.sounds2D.powerup, false, 1f);
	}
	public void RestartLevelCallback(){
		gameObject.GetComponent<SphereCollider> ().enabled = true;
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		gameObject.GetComponentInChildren<Light> ().enabled = true;
		if (particles) {
			particles.SetActive (true);
		}
		CharacterView.instance.changePlate (PowerupType.NONE, -1);
	}
}
