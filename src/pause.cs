using UnityEngine;
//pause function
public class pause : MonoBehaviour
{
    public void Puase()
    {
        // Only freezes time; unfreezing is done by gamescence methods or player's Return key.
        Time.timeScale = 0f;
    }
}
