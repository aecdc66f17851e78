/*
 * The first object tagged Music persists across scene loads, and any later copy destroys itself.
 */
using UnityEngine;

public class ScenesMusic : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("Music").Length == 1)
        {
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        
    }
   
}
