/*
 * Spawns a mount prefab at this object's position, first after 3 seconds, then every 12 seconds.
 */
using UnityEngine;
//mount created
public class mountbuild : MonoBehaviour
{
    float CreatTime = 3f;
    public GameObject mount;
    //build time
    void FixedUpdate()
    {
        CreatTime -= Time.deltaTime;
        if (CreatTime <= 0)
        {
            CreatTime = 12;
            Instantiate(mount, transform.position, Quaternion.identity);
       
        }
    }
}
