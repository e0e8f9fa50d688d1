/*
 * Shows the cutscene for the level about to load and leaves it for the main menu or the gameplay
 * scene when skipped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cutsceneController : MonoBehaviour
{
    public GameObject [] scenes;
    // Start is called before the first frame update
    void Start()
    {
        // Resets time to normal speed in case an earlier scene left the game paused.
        Time.timeScale = 1;
        // Levels 1, 4 and 10 pick cutscenes 0, 1 and 2; any other level leaves every scene
        // inactive.
        if( GameController.levelToLoad == 1)
        {
            scenes[0].SetActive(true);
        }
        else if( GameController.levelToLoad == 4)
        {
            scenes[1].SetActive(true);
        }
        else if( GameController.levelToLoad == 10)
        {
            scenes[2].SetActive(true);
        }

        // A stored 0 means sound is on; any other value mutes everything.
        if (PlayerPrefs.GetInt(PP.SoundPrefs) == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void skip()
    {
        // Level 10 goes back to the main menu instead of gameplay.
        if( GameController.levelToLoad == 10)
        {
            SceneManager.LoadScene("mainmenu");
        }
        else
        {
            SceneManager.LoadScene("gameplay");
        }

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
