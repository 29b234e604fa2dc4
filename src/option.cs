/*
 * Menu button handlers: one shows the credits object, and the other hides both it and bg, the
 * panel that scenes.option shows.
 */
using UnityEngine;
using UnityEngine.UI;
//sound
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
//credit page show -> portduct
public class option : MonoBehaviour
{
    public GameObject poductor;
    public GameObject bg;
    //audiomixer
    public AudioSource co;
    public void poductorc()
    {
        poductor.SetActive(true);
    }
    public void backhome()
    {
        bg.SetActive(false);
        poductor.SetActive(false);
    }

}
