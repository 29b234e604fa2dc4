/*
 * Spawns a sheep prefab on a countdown timer and sends a Score message of 10 to s for each spawn.
 */
using UnityEngine;
//sheep created
public class build : MonoBehaviour
{
    public GameObject sheep;
    float CreatTime = 3f;
    public GameObject s;
    void FixedUpdate()
    {
        CreatTime -= Time.deltaTime;
        if (CreatTime <= 0)
        {
            // The integer overload excludes the maximum, so the next delay is 2, 3 or 4 seconds.
            CreatTime = Random.Range(2, 5);
            Instantiate(sheep);
            s.SendMessage("Score",10);

        }
    }
}
