using UnityEngine;

public class StartMenu : MonoBehaviour
{
    /// <summary>
    /// Unity never calls this name by itself, so it runs only if invoked elsewhere.
    /// </summary>
    void FirstAwake()
    {
        // Any stored value other than "no", including no value at all, turns the music on.
        if (PlayerPrefs.GetString("MusicBackground") != "no")
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Stop();
        }
    }
}
