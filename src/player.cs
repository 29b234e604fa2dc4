/*
 * Turns Space and Return key input, plus matching touch handlers, into Animator parameters.
 * Holding Space sets spin and keeps the kill object active. Return clears hit, sets up, removes
 * teach2 and may restore normal time. This undoes freezes such as heathe's teachphoto.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//Player actual control value
public class player : MonoBehaviour
{
    Animator spin;
    public GameObject Player;
    private Animator ani;
    Animator up;
    public GameObject kill;
    Animator time;
    public GameObject teach;
    public GameObject teach2;
    public AudioSource hit;
    public GameObject pause;
    // Start is called before the first frame update
    void Start()
    {
        // All four Animator fields get the same component, so spin, ani, up and time are one
        // Animator under different names.
        spin = GetComponent<Animator>();
        ani = GetComponent<Animator>();
        up = GetComponent<Animator>();
        time = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // From 3 seconds after load this runs every frame, setting the time parameter and
        // destroying teach.
        if(Time.timeSinceLevelLoad >= 3)
        {
            time.SetFloat("time",1);
            Destroy(teach);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            spin.SetBool("spin", true);
            // Kill stays active only between key down and key up, so a tap enables it for the
            // press alone.
            kill.SetActive(true);
            
        }
        if(Input.GetKeyUp(KeyCode.Space))
        {
            spin.SetBool("spin", false);
            kill.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            ani.SetBool("hit",false);
            up.SetBool("up", true);
            // Not under the pause menu or game over, which stay frozen.
            if (!pause.activeSelf && !GetComponent<heathe>().gameover.activeSelf)
                Time.timeScale = 1;
            Destroy(teach2);
        }
        if (Input.GetKeyUp(KeyCode.Return))
        {
            up.SetBool("up", false);

        }

    }
    //touchspin action
    public void Kickdown()
    {
        spin.SetBool("spin", true);
        kill.SetActive(true);
    }
    public void Kickup()
    {
        spin.SetBool("spin", false);
        kill.SetActive(false);
    }
    public void Updown()
    {
        ani.SetBool("hit", false);
        up.SetBool("up", true);
        // Touch path: time resumes without the pause or game-over check used for the Return key.
        Time.timeScale = 1;
        Destroy(teach2);
    }
    public void Upup()
    {
        up.SetBool("up", false);
    }
}
