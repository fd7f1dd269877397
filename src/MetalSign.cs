/*
 * Plays the "Metal" animation on the selected hand of the spawned character, which is found by its
 * clone name.
 */
using UnityEngine;

public class MetalSign : MonoBehaviour {
	public static void playHandAnimation(){
		GameObject character = GameObject.Find ("Character(Clone)");
		FPSInputController theController = character.GetComponent<FPSInputController> ();
		Animation metalHands = theController.characterView.hands [CharacterView.selectedHand].GetComponentInChildren<Animation> ();
		
		metalHands.Stop ();
		metalHands.Play ("Metal", PlayMode.StopAll);
		// Idle is queued so that it starts only after Metal has finished.
		metalHands.PlayQueued ("Idle", QueueMode.CompleteOthers);
					
	}
}
