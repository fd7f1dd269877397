/*
 * Checks every frame whether the public renderQueue has changed since it was last applied. On a
 * change it writes the new value to this object's renderer material.
 */
using UnityEngine;

public class MaterialRenderQueue : MonoBehaviour {
	public int renderQueue = -1;
	private int renderQueueLast = -1;
	
	void  Update (){
		// Both fields start at -1, so nothing is written until renderQueue is set to a different
		// value.
		if (renderQueue != renderQueueLast){
			if (GetComponent<MeshRenderer>()) {
				GetComponent<MeshRenderer>().material.renderQueue = renderQueue;
			}else if (GetComponent<Renderer>()) {
				GetComponent<Renderer>().material.renderQueue = renderQueue;
			}
			renderQueueLast = renderQueue;
		}
	}
}
