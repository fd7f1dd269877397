/*
 * Tracks an on/off state whose visible sign is a child named "LockBall". The ball is shown while
 * the lock is inactive and hidden while it is active, and a restart resets the lock to inactive.
 */
using UnityEngine;

public class Lock : MonoBehaviour {
	private bool active;
	
	void  Start(){
		RestartLevelCallback ();
	}
	
	public void  setActive ( bool  activateState  ){
		active = activateState;
		transform.Find("LockBall").gameObject.SetActive(!active);
	}
	
	public void  toggle (){
		setActive(!active);
	}
	
	void RestartLevelCallback (){
		active = false;
		transform.Find("LockBall").gameObject.SetActive(true);
	}
}
