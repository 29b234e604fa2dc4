using UnityEngine;
//slimeball properties
public class but : MonoBehaviour
{
    public float speed;
    public GameObject blood;
    // Start is called before the first frame update
    void Start()
    {
        // Calls quick after 30 seconds, so a projectile that never hits anything is bounded by
        // this timer.
        Invoke("quick",30f);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Moves a fixed distance per physics step, regardless of Time.deltaTime.
        transform.Translate(Vector3.forward * speed);
    }
    //Player's truescore &player's health down
    //slime explode
    private void OnTriggerEnter(Collider collision)
    {
        // Any collider without heathe still destroys the projectile, costing nothing.
        heathe a = collision.gameObject.GetComponent<heathe>();
        if (a != null)
        {
            a.Score(-10);
            a.TakeDamage(10);
        }
        // Destroy is deferred to end of frame, so transform.position is still valid below.
        Destroy(this.gameObject);
        Instantiate(blood,transform.position,Quaternion.identity);
    }
    // Removes the slimeball that has hit nothing in 30 seconds.
    void quick()
    {
        Destroy(this.gameObject);
    }


    

}
