/*
 * Runs the round cycle around the Startgame flag. When the ball script reports GameOver, the
 * restart prompt returns and the round stops. A mouse release with no round running resets the
 * camera, ball and health display, spawns a new batch of objects and starts the round. While a
 * round runs, the camera zooms out each frame, and Escape returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    public Text clicktostartgame;
    public GameObject MainBall;
    public GameObject HealtsObject;
    public GameObject RandomSpawnScript;
    public AudioClip startClip, deadClip;
    
    bool startgame;

    public bool Startgame { get => startgame; set => startgame = value; }

    // Start is called before the first frame update
    void Start()
    {
        Startgame = false; 

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Main menu");
            // Any saved value other than "no" plays the music.
            if (PlayerPrefs.GetString("MusicBackground") != "no")
            {
                GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
            }
            else
            {
                GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Stop();
            }
            
        }
        
        RandomSpawn Randomspawnscript = RandomSpawnScript.GetComponent<RandomSpawn>();
        MainScriptBall mainScriptBall = MainBall.GetComponent<MainScriptBall>();
        // GameOver is cleared at once, so the prompt and death sound fire once per death rather
        // than every frame.
        if (mainScriptBall.GameOver)
        {
            clicktostartgame.text = "Click anywhere to restart game";
            clicktostartgame.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 7, 1);
            Startgame = false;
            mainScriptBall.GameOver = false;
            PlayAudio(deadClip);
        }
        

        if (Input.GetKeyUp(KeyCode.Mouse0) && !Startgame)
        {
           
            Camera.main.orthographicSize = 6f;
            Camera.main.transform.position = new Vector3(0, 0, -10);
            HealtsObject.transform.position = new Vector3(0, 5, 0);
            HealtsObject.transform.localScale = new Vector2(0.14f, 0.12f);
            // The camera has just moved to (0,0,-10), so the ball lands at (0,0,0).
            MainBall.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
            MainBall.SetActive(true);
            mainScriptBall.Healts = 100;
            mainScriptBall.Score = 0;
            mainScriptBall.hightScoreText.text = "";
            mainScriptBall.SpawnParticalEffect(mainScriptBall.destroyEffectBlue);
            mainScriptBall.RigidBody.velocity = new Vector2(0, 0);
            clicktostartgame.text = "";
            Startgame = true;
            mainScriptBall.Click = false;
            mainScriptBall.RigidBody.gravityScale = 1.3f;
            PlayAudio(startClip);

            Randomspawnscript.RandomSpawnObject();


        }
        if (startgame)
        {
            // The zoom grows by 0.1 per frame from 6 and is clamped at 8, so it settles after
            // about 20 frames.
            if (Camera.main.orthographicSize < 8)
            {
                Camera.main.orthographicSize += 0.1f;
                if (Camera.main.orthographicSize >= 8)
                {
                    Camera.main.orthographicSize = 8;
                }
            }
        }
        
    }
    /// <summary>
    /// PlayOneShot lets the start and death clips overlap on this object's AudioSource.
    /// </summary>
    public void PlayAudio(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
