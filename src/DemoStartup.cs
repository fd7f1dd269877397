/*
 * Quits when Steam must relaunch the app; otherwise runs shared initialisation and opens the main
 * menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Steamworks;
using Rewired;

public class DemoStartup : MonoBehaviour
{
    void Start()
    {
        // When this returns true, Steam relaunches the game itself, so this process exits.
        if (SteamAPI.RestartAppIfNecessary((AppId_t)0u))
        {
            Application.Quit();
            return;
        }    
        Game.commonInit();     
        SceneManager.LoadScene("MainMenu");
     }
}
