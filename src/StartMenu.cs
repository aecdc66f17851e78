/*
 * Plays the BackgroundMusic object unless the saved MusicBackground setting is "no", in which case
 * it stops it.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour
{
    void Awake()
    {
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
