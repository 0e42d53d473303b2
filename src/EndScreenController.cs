/*
 * Waits for input only while endScreen is active: Enter loads the "home page" scene and Escape
 * quits the application. While it is hidden, both keys are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class EndScreenController : MonoBehaviour
{
    public GameObject endScreen;
    void Update()
    {
        if (endScreen.activeSelf && Input.GetKeyDown(KeyCode.Return))
        {
            PlayAgain();
        }

        if (endScreen.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            QuitGame();
        }
    }

    public void PlayAgain()
    {
        SceneManager.LoadScene("home page");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
