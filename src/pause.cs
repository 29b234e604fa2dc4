using UnityEngine;
//pause function
public class pause : MonoBehaviour
{
    public void Puase()
    {
        // Only freezes time; unfreezing is done by gamescence methods.
        Time.timeScale = 0f;
    }
}
