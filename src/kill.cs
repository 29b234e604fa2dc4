/*
 * Any trigger contact destroys the assigned sheep object and spawns blood at this object's
 * position.
 */
using UnityEngine;
//sheep kill
public class kill : MonoBehaviour
{
    public GameObject sheep;
    public GameObject blood;
    
    private void OnTriggerEnter(Collider collision)
    {
        
            Destroy(sheep);
            Instantiate(blood, transform.position, Quaternion.identity);
        
    }
}
