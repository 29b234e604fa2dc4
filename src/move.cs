using UnityEngine;
//mount moving
public class move : MonoBehaviour
{
    public GameObject mount;
    public float speed;
    // Update is called once per frame
    void FixedUpdate()
    {
        if(Time.timeSinceLevelLoad >= 3.8)

        transform.Translate(Vector3.back * speed);
    }
}
