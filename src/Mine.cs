/*
 * A mine that pulses red and plays a pulse sound while armed. Once activated it flashes white, and
 * 0.2 seconds later it explodes: it plays a sound, spawns a short-lived effect, triggers nearby
 * mines and trigger objects, and reports collisions for GameManager objects within killRadius.
 * After that it hides itself and does nothing more until RestartLevelCallback re-arms it.
 */
using UnityEngine;

public class Mine : MonoBehaviour {
	public GameObject shell;
	/// <summary>
	/// This radius is always used for collision reports, and it is also used for chain activation
	/// unless an override is set.
	/// </summary>
	public float killRadius = 4.0f;
	[System.NonSerialized]
	public float overrideMineRadius = -1.0f;
	public float rotationRate = 100;
	public  GameObject container;
	public GameObject explosion;
	private Vector3 originalScale;
	private Material centerMaterial;
	/// <summary>
	/// Holds -1 while armed; otherwise it holds the time the countdown started, which is in the
	/// future after activateDelayed.
	/// </summary>
	private float activated;
	private bool blownUp;
	private AudioSource audioSource;
	private float lastTimePlayed;
	
	void  Start (){
		centerMaterial = GetComponent<MeshRenderer>().materials[1];
		originalScale = transform.localScale;
		audioSource = AudioManager.create3DSource(gameObject, false, 5.0f);
		// Runs after originalScale is captured, because the reset writes that scale back.
		RestartLevelCallback ();
	}
	
	void  Update (){
		if (blownUp) {
			return;
		}

		if (activated > 0){
			float timeDiffer = Time.time - activated;
			// Sin gives -1..1, so the brightness swings from 0 to 25, with a period of about 0.31
			// seconds (2π/20).
			float scaledColor = (Mathf.Sin(Time.time*20)+1)*0.5f*25;
			Color finalColor = new Color(scaledColor,scaledColor,scaledColor,1);
			centerMaterial.SetColor ("_Color",finalColor);
			
			// The mine explodes 0.2 seconds after the countdown starts, so after an
			// activateDelayed call that is 0.4 seconds.
			if (timeDiffer > 0.2f){
				// grand finale
				AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.mineExplosion,gameObject.transform.position, 30.0f);
				if (explosion){
					// The effect is spawned at the sphere collider's centre in world space,
					// parented to the transient container, and removed after 1.5 seconds.
					GameObject boom = Instantiate(explosion, transform.TransformPoint(GetComponent<SphereCollider>().center), Quaternion.identity);
					boom.transform.parent = Game.transientLevelContainer.transform;
					DelayedDestroy destroyer = boom.AddComponent<DelayedDestroy>();
					destroyer.lifetime = 1.5f;
				}
				
				// Without an override, one overlap query both chains other mines and reports
				// GameManager hits.
				if (overrideMineRadius < 0.0f){
					Collider[] overlaps = Physics.OverlapSphere(transform.position, killRadius);
					foreach (Collider overlap in overlaps){
						Mine theMine = overlap.gameObject.GetComponent<Mine>();
						if (theMine != null){
							theMine.activate();
						}
						// ADDED 7.58 SO THAT MINE CAN ACTIVATE TRIGGEROBJECT
						TriggerObject theTriggerObject = overlap.gameObject.GetComponent<TriggerObject>();
						if (theTriggerObject!=null){
							theTriggerObject.activate();
						}
						
						GameManager theManager  = overlap.gameObject.GetComponent<GameManager>();
						if (theManager != null){
							CollisionRule.reportCollision("MineOverlapSpehere",this.gameObject, overlap.gameObject, overlap.gameObject.transform.position, Vector3.up);
						}
					}
					
				}else{
					// With an override, two queries are run: killRadius for collision reports and
					// overrideMineRadius for chain activation.
					Collider[] overlaps = Physics.OverlapSphere(transform.position, killRadius);
					foreach (Collider overlap in overlaps){
						GameManager theManager  = overlap.gameObject.GetComponent<GameManager>();
						if (theManager != null){
							CollisionRule.reportCollision("MineOverlapSpehere",this.gameObject, overlap.gameObject, overlap.gameObject.transform.position, Vector3.up);
						}
					}
					
					overlaps = Physics.OverlapSphere(transform.position, overrideMineRadius);
					foreach (Collider overlap in overlaps){
						Mine theMine = overlap.gameObject.GetComponent<Mine>();
						if (theMine != null){
							theMine.activate();
						}
						// ADDED 7.58 SO THAT MINE CAN ACTIVATE TRIGGEROBJECT
						TriggerObject theTriggerObject = overlap.gameObject.GetComponent<TriggerObject>();
						if (theTriggerObject!=null){
							theTriggerObject.activate();
						}
					}
					
				}
				
				// Hides the mine and sets blownUp, which stops Update until the next restart.
				GetComponent<SphereCollider>().enabled = false;
				GetComponent<MeshRenderer>().enabled = false;
				shell.GetComponent<MeshRenderer>().enabled = false;
				blownUp = true;
			}
		}else{
			// The red value runs from 5 to 25 with a period of 2π/4 ≈ 1.57 seconds.
			float scaledRed = (Mathf.Sin(Time.time*4)+1)*0.5f * 20.0f + 5.0f;
			float timeDiffer = Time.time - this.lastTimePlayed;
			// π/2 matches that colour period, so the pulse sound plays about once per colour
			// cycle.
			float period = Mathf.PI * 0.5f;
			if (timeDiffer > period){
				this.lastTimePlayed = Time.time;
				AudioManager.play3DSound(audioSource, AudioManager.sounds3D.minePulse);
			}
			Color finalColor = new Color(scaledRed,0,0,1);
			centerMaterial.SetColor ("_Color",finalColor);
		}
	}
	
	public void  activate (){
		// Only the first activation counts; later calls are ignored until a restart sets the value
		// back to -1.
		if (activated < 0){
			activated = Time.time;
		}
	}
	
	public void  activateDelayed (){
		if (activated < 0){
			activated = Time.time + 0.2f;
		}
	}
	
	void RestartLevelCallback (){
		transform.localScale = originalScale;
		GetComponent<SphereCollider>().enabled = true;
		GetComponent<MeshRenderer>().enabled = true;
		shell.GetComponent<MeshRenderer>().enabled = true;
		activated = -1.0f;
		blownUp = false;
		if (audioSource){
			audioSource.Stop();
		}
		this.lastTimePlayed = 0;
	}
	
}
