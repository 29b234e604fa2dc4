using UnityEngine;
//mount moving
public class move : MonoBehaviour
{
    public GameObject mount;
    public float speed;
    // Update is called once per frame
    void FixedUpdate()
    {
        // Time.time counts from startup, so after a scene reload this gate is already open.
        if(Time.time >= 3.8)

        transform.Translate(Vector3.back * speed);
    }
}
