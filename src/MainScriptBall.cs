/*
 * Runs the ball during a round: slow motion while aiming, launch, health drain, scoring and game
 * over. Update reads the round flag from StartGame and acts only while the camera is wider than
 * size 7. Click is the shared gate: a launch sets it false, and a platform or target hit sets it
 * true again, so the ball can only be relaunched after touching something. OnCollisionEnter2D
 * picks a handler by the other object's tag, and each target handler removes the target, changes
 * health or score, and kicks the ball.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainScriptBall : MonoBehaviour
{
    public Rigidbody2D RigidBody;
    Transform ball;
    public Text textScore;
    public Text textCof;
    public Text hightScoreText;
    public Image barHealts;
    public GameObject StartGameMeneger;
    public ParticleSystem destroyEffectRed;
    public ParticleSystem destroyEffectYellow;
    public ParticleSystem destroyEffectPurple;
    public ParticleSystem destroyEffectWhite;
    public ParticleSystem effectClick;
    public ParticleSystem destroyEffectBlue;
    public AudioClip YellowClip;
    public AudioClip WhiteClip;
    public AudioClip PurpleClip;
    public AudioClip RedClip;
    public AudioClip DeadClip;
    public AudioClip Up;
    public AudioClip platformClip;
    public Text TextCrit;

    private int hightScore;
    private float healts = 1;
    private int score;
    /// <summary>
    /// Combo multiplier, kept between 1 and 5; Update resets it to 1 once a second passes without a
    /// red hit.
    /// </summary>
    private int cof = 1;
    /// <summary>
    /// Time.time of the last red-circle hit; only ScoreCalc sets it.
    /// </summary>
    private float lastTime;
    private bool click = true;
    private bool gameOver;
    private bool textHitUp;

    public bool Click { get => click; set => click = value; }
    public float Healts { get => healts; set => healts = value; }
    public int Score { get => score; set => score = value; }
    public float LastTime { get => lastTime; set => lastTime = value; }
    public bool GameOver { get => gameOver; set => gameOver = value; }
    public ParticleSystem DestroyEffectPurple { get => destroyEffectPurple; set => destroyEffectPurple = value; }
    public int HightScore { get => hightScore; set => hightScore = value; }
    public bool TextHitUp { get => textHitUp; set => textHitUp = value; }

    void Start()
    {
        RigidBody = GetComponent<Rigidbody2D>();
        ball = GetComponent<Transform>();

        

    }
    private void FixedUpdate()
    {
        
    }
    void Update()
    {
        // The high score is kept only in memory for this session and starts at zero.
        if (Score > HightScore)
        {
            hightScore = Score;
        }
        if (TextHitUp)
        {
            // The popup grows by 0.007 per frame from ShowTextHit's 0.01. After 16 frames it
            // passes 0.12, and from then on the extra step and the subtraction leave a net gain of
            // 0.001 per frame. The text is cleared once the mid-frame scale passes 0.15, about 21
            // frames later.
            TextCrit.transform.localScale = TextCrit.transform.localScale + new Vector3(0.007f, 0.007f, 0);
            if (TextCrit.transform.localScale.x > 0.12f)
            {
                TextCrit.transform.localScale = TextCrit.transform.localScale + new Vector3(0.001f, 0.001f, 0);
                if (TextCrit.transform.localScale.x > 0.15f)
                {
                    TextHitUp = false;
                    TextCrit.text = "";
                }
                TextCrit.transform.localScale = TextCrit.transform.localScale - new Vector3(0.007f, 0.007f, 0);
            }
        }

        StartGame startGame = StartGameMeneger.GetComponent<StartGame>();
        if (startGame.Startgame)
        {
            // Collisions add 0.85 and GameEnd adds 1 to the size, so this pulls it back by 0.05
            // per frame whenever it is above 13.
            if (Camera.main.orthographicSize > 13f)
            {
                Camera.main.orthographicSize = Camera.main.orthographicSize - 0.05f;
            }
            


            // Checking delay cof time 
            if (Time.time - LastTime > 1)
            {
                cof = 1;
            }

            // Writing the Cof(x) and Score
            textCof.text = "x" + cof;
            textScore.text = "Score " + Score;
            
            


            // Drain, slow motion, death and launch all run only while the camera is wider than 7.
            if (Camera.main.orthographicSize > 7f)
            {
                // Slow Motion 
                if (Input.GetKey(KeyCode.Mouse0) && Time.timeScale > 0.9f&&Click)
                {
                    // The timeScale > 0.9 test means slow motion is set once per press rather than
                    // every frame.
                    Time.timeScale = 0.5f;
                    
                }
                if (Input.GetKeyUp(KeyCode.Mouse0) && Click)
                {
                    Time.timeScale = 1;
               
                }

                // Die

                if (Healts <= 0 && (!gameOver))
                {
                    // Health bar to 0
                    barHealts.fillAmount = 0f;
                    Healts = 0;
                    // Game OVer script
                    GameEnd();
                }

                // The cap runs before this frame's drain, so a collision bonus above 1 is cut back
                // on the next frame.
                if (Healts > 1)
                {
                    Healts = 1;
                }

                // Bar healts decrease

                if (Time.timeScale < 1f)
                {
                    // The drain is per frame, not per second: 0.0009 each frame plus 0.0018 in
                    // slow motion. A full bar therefore lasts about 1111 frames normally and about
                    // 370 while aiming.
                    Healts -= 0.0018f;
                }
                Healts = Healts - 0.0009f;

                barHealts.fillAmount = Healts;

                // Click
                if (Input.GetKeyUp(KeyCode.Mouse0) && Click)
                {
                    PlayAudio(Up);
                    SpawnParticalEffect(effectClick);

                    // Velocity is zeroed so the impulse alone sets the launch. The impulse is 0.05
                    // times the cursor's pixel offset from the screen centre, pointing towards the
                    // cursor; a cursor 200 px right of centre gives an x impulse of 10.
                    RigidBody.velocity = new Vector2(0, 0);
                    RigidBody.AddForce(new Vector2(((Screen.width / 2) - Input.mousePosition.x) * -0.05f, ((Screen.height / 2) - Input.mousePosition.y) * -0.05f), ForceMode2D.Impulse);
                    // Click stays false until a platform or target hit sets it back.
                    Click = false;
                }
            }
        }
    }
    public void SpawnParticalEffect(ParticleSystem color)
    {
        // The copy is spawned 0.2 in front of the ball and destroyed after its start lifetime
        // divided by its simulation speed, less half a second; a lifetime of 2 at speed 1 lasts
        // 1.5 s.
        Vector3 ballPosition = this.gameObject.transform.position;
        Vector3 newZpos = new Vector3(ballPosition.x, ballPosition.y, ballPosition.z - 0.2f);
        GameObject effect = Instantiate(color.gameObject, newZpos, Quaternion.identity);
        Destroy(effect, color.main.startLifetime.constant / color.main.simulationSpeed - 0.5f);
    }


    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Every collision widens the camera by 0.85 before the tag checks, whatever was hit.
        Camera.main.orthographicSize = Camera.main.orthographicSize + 0.85f;

        if (collision.gameObject.tag == "Circle")
        {
            ScoreCalc();
            ShowTextHit(collision, 100);

            PlayAudio(RedClip);

            OnCollisonRed(collision);

        }
        if (collision.gameObject.tag == "Platform")
        {
            
            PlayAudio(platformClip);
            OnCollisionPlatform();
        }
        if (collision.gameObject.tag == "RandomCircle")
        {
            ShowTextHit(collision, 300);

            PlayAudio(PurpleClip);

            OncollisionPurple(collision);


        }
        if (collision.gameObject.tag == "Yellow")
        {
            ShowTextHit(collision, 1000);

            PlayAudio(YellowClip);

            OnCollisionYellow(collision);
        }
        if (collision.gameObject.tag == "Hp")
        {
            ShowTextHit(collision, 100);

            PlayAudio(WhiteClip);

            OnCollisionHp(collision);
        }
        // GameEnd deactivates this ball, and then OnCollisionGreen destroys the green object that
        // was hit.
        if (collision.gameObject.tag == "Green")
        {
            GameEnd();
            Healts = 0;

            OnCollisionGreen(collision);
        }
        if (collision.gameObject.tag == "RedPlatform")
        {

            // This only zeroes health; Update's death branch then runs GameEnd, provided the camera
            // is wider than 7.
            Healts = 0;

        }
    }

    /// <summary>
    /// Only the value 100 is multiplied by cof for display; any other value is shown as given. The
    /// text restarts at scale 0.01, 1.5 units below the camera centre.
    /// </summary>
    private void ShowTextHit(Collision2D collision, int points)
    {
        TextCrit.transform.position = Camera.main.transform.position - new Vector3(0, 1.5f, 0);
        TextCrit.transform.localScale = new Vector3(0.01f, 0.01f, 0);

        if (points == 100)
        {
            TextCrit.text = "" + (cof * points);

            TextHitUp = true;
        }
        else
        {
            TextCrit.text = "" + points;

            TextHitUp = true;
        }
    }

    /// <summary>
    /// A red hit within 2 s of the last one raises cof by one, up to 5, and scores 100 times the
    /// new cof; otherwise cof drops to 1 for 100. Because Update resets cof after 1 s, hits 0.5 s
    /// apart score 100, 200, 300, 400, 500, 500. A gap of 1.5 s scores 200.
    /// </summary>
    private void ScoreCalc()
    {
        // Point system
        if (Time.time - LastTime < 2f)
        {
            if (cof < 5)
            {
                cof = cof + 1;
                Score = Score + 100 * cof;
            }
            else
            {
                cof = 5;
                Score = Score + 100 * cof;
            }
        }
        else
        {
            cof = 1;
            Score = Score + 100;
        }

        LastTime = Time.time;
    }
    void OnCollisionGreen(Collision2D target)
    {
        Healts = 0f;
        GameOver = true;
        Destroy(target.gameObject);
        Click = true;
    }
    void OnCollisionHp(Collision2D target)
    {
        SpawnParticalEffect(destroyEffectWhite);
        Healts = 1;
        Score = Score + 100;
        // The impulse scales the current velocity: -1.5 times y reverses the vertical motion,
        // while 0.7 times y adds to it.
        if (ball.transform.position.y > target.transform.position.y && ball.transform.position.x != target.transform.position.x)
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.3f, RigidBody.velocity.y * -1.5f), ForceMode2D.Impulse);
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.5f, RigidBody.velocity.y * 0.7f), ForceMode2D.Impulse);
        }
        Destroy(target.gameObject);
        Click = true;
    }

    void OnCollisionYellow(Collision2D target)
    {
        SpawnParticalEffect(destroyEffectYellow);
        // Health may pass 1 here; Update caps it on its next pass.
        Healts = Healts + 0.1f;
        Destroy(target.gameObject);
       
        if (ball.transform.position.y > target.transform.position.y && ball.transform.position.x != target.transform.position.x)
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.3f, RigidBody.velocity.y * -1.5f), ForceMode2D.Impulse);

        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.5f, RigidBody.velocity.y * 0.7f), ForceMode2D.Impulse);

        }
        Click = true;

        Score = Score + 1000;
    }

    void OnCollisonRed(Collision2D target)
    {
        SpawnParticalEffect(destroyEffectRed);
        Healts = Healts + 0.1f;
        // Red uses the opposite test from Hp and Yellow: when the ball is below the target it gets
        // the 0.7 kick, otherwise the reversing -1.5 kick.
        if (ball.transform.position.y < target.transform.position.y)
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.5f, RigidBody.velocity.y * 0.7f), ForceMode2D.Impulse);
            
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(RigidBody.velocity.x * -0.3f, RigidBody.velocity.y * -1.5f), ForceMode2D.Impulse);
            
        }
        Destroy(target.gameObject);
        Click = true;
    }
    void OnCollisionPlatform()
    {

        Click = true;
       
    }
    public void HightScoreShake()
    {

        // The text grows by 0.009 per call up to 0.15; starting from GameEnd's 0.01, it reaches
        // the cap on the 16th call.
        hightScoreText.transform.localScale = hightScoreText.transform.localScale + new Vector3(0.009f, 0.009f, 0f);
        if (hightScoreText.transform.localScale.x > 0.15f)
        {
            hightScoreText.transform.localScale = new Vector2(0.15f, 0.15f);
        }
    }

    public void GameEnd()
    {
        PlayAudio(DeadClip);

        // The extra zoom of 1 is later pulled back by Update's decrease above 13.
        Camera.main.orthographicSize = Camera.main.orthographicSize + 1;

        Healts = 0;
        Debug.Log("КОнец чушка");
       
        gameOver = true;

        // Text hightscore UI

        SpawnParticalEffect(effectClick);
        SpawnParticalEffect(destroyEffectBlue);

        // Deactivating the ball stops its Update and collision callbacks, so no further drain,
        // launch or scoring happens.
        gameObject.SetActive(false);
        RigidBody.velocity = new Vector2(0, 0);

        // The high-score text starts tiny so CameraChange can grow it through HightScoreShake.
        hightScoreText.transform.localScale = new Vector3(0.01f, 0.01f, 0);
        hightScoreText.enabled = true;
        hightScoreText.text = "HightScore: " + hightScore.ToString();

        for (int i = 0; i < 10; i++)
        {
            SpawnParticalEffect(destroyEffectBlue);
        }
    }
    public void PlayAudio(AudioClip clip)
    {
        // The clip plays on this object's AudioSource; the saved sound setting is not checked
        // here.
        GetComponent<AudioSource>().PlayOneShot(clip);
    }

    void OncollisionPurple(Collision2D target)
    {
        SpawnParticalEffect(DestroyEffectPurple);
        Healts = Healts + 0.1f;
        score = score + 300;
        Destroy(target.gameObject);
        // Random.Range with ints leaves out the upper bound, so rand runs from -30 to 29. The
        // impulse is the velocity times -3.0 to 2.9; for example, -25 gives -2.5 times the
        // velocity, and negative values reverse the ball.
        int rand = UnityEngine.Random.Range(-30, 30);
        gameObject.GetComponent<Rigidbody2D>().AddForce(RigidBody.velocity * rand / 10 , ForceMode2D.Impulse);
        Click = true;

    }
}
