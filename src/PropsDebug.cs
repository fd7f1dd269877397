/*
 * Sets up the shared Game state and a new transient container for a standalone scene, runs Game's
 * late update every frame, and loads "Game" when Return is pressed.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.SceneManagement;
using InControl;

public class PropsDebug : MonoBehaviour
{
    // Use this for initialization
    void Awake ()
    {
        Game.commonInit();
        Game.currentLevel = 0;
        // Projectiles and trails are parented to this container.
        Game.transientLevelContainer = new GameObject();
        Game.transientLevelContainer.name = "TransientLevelContainer";
        LevelTransition.forceOpen();
    }
	
	// Update is called once per frame
	void Update ()
	{
        if(Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Game");
        }
    }

    void LateUpdate()
    {
        Game.commonLateUpdate();
    }
}
