/*
 * Drives the menu scenes, where each object with this component acts by its own GameObject name,
 * and that name picks both its startup state and its click action. Start restores the on/off icons
 * of the two audio toggles from PlayerPrefs strings. The mouse-down and mouse-up handlers swap the
 * sprite for press feedback. OnMouseUpAsButton plays the click sound, then loads a scene, quits,
 * opens a page or flips a saved toggle. Any stored value other than "no", including a key never
 * set, counts as on.
 */
using UnityEngine;

public class ButtonsPress : MonoBehaviour
{
    public Sprite layer_white;
    public Sprite layer_orange;
    public GameObject sound_on;
    public GameObject sound_off;
    public GameObject music_on;
    public GameObject music_off;
    /// <summary>
    /// Every object with this component checks Escape, so the key returns to the main menu from any
    /// scene that has one.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Main menu");
        }
    }
    void Start()
    {
        {
            // The object named Music owns the effects-sound setting and the sound_on/sound_off
            // icons, not the background music.
            if (this.gameObject.name == "Music")
            {
                if (PlayerPrefs.GetString("Music") == "no")
                {
                    sound_on.SetActive(false);
                    sound_off.SetActive(true);
                }
                else
                {
                    sound_on.SetActive(true);
                    sound_off.SetActive(false);
                }
            }
            // Only the icons are set here; the BackgroundMusic audio source is not touched in
            // Start.
            if (this.gameObject.name == "MusicBackground")
            {

                if (PlayerPrefs.GetString("MusicBackground") == "no")
                {
                    music_on.SetActive(false);
                    music_off.SetActive(true);
                }
                else
                {
                    music_on.SetActive(true);
                    music_off.SetActive(false);
                }
            }
        }
    }

    void OnMouseDown()
    {
        // Orange while pressed; OnMouseUp puts white back on release even if the pointer has moved
        // off the button.
        this.GetComponent<SpriteRenderer>().sprite = layer_orange;
    }
    void OnMouseUp()
    {
        this.GetComponent<SpriteRenderer>().sprite = layer_white;
    }
  

  void OnMouseUpAsButton()
  {

        // The click sound plays before the switch reads the setting, so turning effects on is
        // silent while turning them off still clicks.
        if (PlayerPrefs.GetString("Music") != "no")
        {
            GameObject.Find("Click Audio").GetComponent<AudioSource>().Play();
        }
        switch (gameObject.name)
        {
            case "Play Button":
                // The background music is stopped before entering the game scene, which needs an
                // object named BackgroundMusic in the current scene.
                GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Stop();
                Application.LoadLevel("Ball");
                break;
            case "Statistics Button":
                Application.LoadLevel("Statistics");
                break;
            case "Settings Button":
                Application.LoadLevel("Settings");
                break;
            case "Rules Button":
                Application.LoadLevel("Rules");
                break;
            case "Back Button":
                Application.LoadLevel("Main menu");
                break;
            case "Exit Button":
                Application.LoadLevel("Exit");
                break;
            case "Button YES":
                Application.Quit();
                break;
            case "Button NO":
                Application.LoadLevel("Main menu");
                break;
            case "Rules Link":
                Application.OpenURL("https://ru.wikipedia.org/wiki/Pac-Man");
                break;
            case "Instagram Logo R":
                Application.OpenURL("https://www.instagram.com/player_one/?hl=ru");
                break;
            case "Instagram Logo A":
                Application.OpenURL("https://www.instagram.com/player_two/?hl=ru");
                break;
            case "Music":
                // The saved string and both icons are changed together so they stay in step; the
                // stored value is always "yes" or "no".
                if (PlayerPrefs.GetString("Music") != "no")
                {
                    PlayerPrefs.SetString("Music", "no");
                    sound_on.SetActive(false);
                    sound_off.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetString("Music", "yes");
                    sound_on.SetActive(true);
                    sound_off.SetActive(false);

                }
                    break;

            case "MusicBackground":

                // Unlike the effects toggle, this one also stops or starts the BackgroundMusic
                // source at once, so the change is heard without a reload.
                if (PlayerPrefs.GetString("MusicBackground") != "no")
                {
                    GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Stop();
                    PlayerPrefs.SetString("MusicBackground", "no");
                    music_on.SetActive(false);
                    music_off.SetActive(true);
                }
                else
                {
                    GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
                    PlayerPrefs.SetString("MusicBackground", "yes");
                    music_on.SetActive(true);
                    music_off.SetActive(false);
                }
                    break;
        }
  }
}
