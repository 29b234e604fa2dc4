/*
 * Main-menu handlers that start the game by loading scene 1, quit the application, or show the bg
 * options panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
// stargame, quitgame, option buttonFuction

public class scenes : MonoBehaviour
{
    public GameObject bg;
    public GameObject obje;
    GameObject obj;
    private void Start()
    {
        // Obje is instantiated only when no object tagged sound exists, so an existing copy is
        // reused rather than duplicated.
        obj = GameObject.FindGameObjectWithTag("sound");
        if (obj == null)
            obj = Instantiate(obje);
    }
    public void stargame()
    {
        SceneManager.LoadScene(1);
    }
    public void quitgame()
    {
        Application.Quit();
    }
    public void option()
    {
        bg.SetActive(true);
    }


}
