/*
 * Only the first object tagged Audio survives scene loads; a later copy finds two tagged objects
 * and destroys itself.
 */
using UnityEngine;

public class DontDestroyAudio : MonoBehaviour
{
    void Start()
    {
        if (GameObject.FindGameObjectsWithTag("Audio").Length == 1)
        {
            DontDestroyOnLoad(this.gameObject);
        }
        else
            Destroy(this.gameObject);
        
    }
}
