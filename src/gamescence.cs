/*
 * Pause-menu button handlers that freeze time, resume by hiding the pause object, or load scene 0
 * or 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//pause function
public class gamescence : MonoBehaviour
{
    public GameObject pause;
    //pauseMeun
    public void home()
    {
        // Time scale is global and survives scene loads, so it is reset before loading.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
    public void Puase()
    {
        Time.timeScale = 0f;
    }
    public void retry()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    public void kip()
    {
        Time.timeScale = 1;
        pause.SetActive(false);
    }
    public void puaseanimation()
    {
        pause.SetActive(true);
    }
}
