/*
 * Keeps its object alive across scene loads, so playback continues between scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//background music
public class BGM : MonoBehaviour
{
    private void Start() {
        DontDestroyOnLoad(this.gameObject);

    }

    private void Update() {
        
    }
}
