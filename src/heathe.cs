/*
 * Tracks the player's health and score. TakeDamage lowers the health and updates the slider. At
 * zero health it shows gameover, hides ui, freezes time and writes the final score to text2. The
 * score text is refreshed every physics step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
//Player node & Player life
public class heathe : MonoBehaviour
{
    /// <summary>
    /// Starts at 100; referencing the const declared below is legal.
    /// </summary>
    public int health = maxhealth;
    public const int maxhealth = 100;
    private Animator ani;
    public Slider healthslider;
    public GameObject gameover;
    public GameObject teach;
    public int truescore;
    public Text text;
    public Text text2;
    public GameObject ui;
    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }
    //player hit sheep
    public void TakeDamage(int damage)
    {
        ani.SetBool("hit", true);
        health -= damage;
        Debug.Log("dam");
        // Only an exact value of 90 schedules the tutorial, so with 10-damage hits it fires on the
        // first one.
        if (health == 90)
        {
            Invoke("teachphoto",1.08f);
        }
        if (health <=0)
        {
            health = 0;
            this.gameover.SetActive(true);
            ui.SetActive(false);
            Time.timeScale = 0;
            text2.text = truescore.ToString();
        }
        //healthbar-
        healthslider.value = health / (float)maxhealth;
    }
    private void teachphoto()
    {
        Time.timeScale = 0;
        teach.SetActive(true);
    }
    //truescore
    public void Score(int plus)
    {
        truescore += plus;
        // Score never drops below zero; 5 plus -10 becomes 0.
        if (truescore <=0)
        {
            truescore = 0;
        }
        Debug.Log(truescore);
    }
    //truescore show ui
    private void FixedUpdate()
    {
        text.text = truescore.ToString();
    }

}
