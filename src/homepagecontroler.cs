/*
 * Home menu where Enter loads the scene named "town" and Escape quits the application. Both
 * methods are public, so UI events can call them too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class homepagecontroler : MonoBehaviour
{
    public string sceneToLoad;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            OnStartClick();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExitClick();
        }
    }
    public void OnStartClick()
    {
        SceneManager.LoadScene("town");
    }

    public void OnExitClick()
    {
        Application.Quit();
    }
}
