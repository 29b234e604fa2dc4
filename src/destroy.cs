using UnityEngine;
//glass destroy
public class destroy : MonoBehaviour
{
    public GameObject glass;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider collision)
    {
        // Removes glass on any trigger entry, whatever entered.
        Destroy(glass);
    }
}
