/*
 * Keeps the main camera centred on the ball every frame. Once the round has started, it eases the
 * zoom and the health object's size and height between two states. Above height 10 with the button
 * up, the view widens towards size 13 while the health object grows and rises. Below height 10 it
 * narrows towards 8.4 while the health object shrinks and drops. The camera's audio is also
 * quieter while the mouse button is held, and while the ball's health is zero or less the ball's
 * high-score text keeps growing.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour
{
    public GameObject HealtsObj;
    public GameObject StartGameManeger;
    public Camera camera;
    bool startgame = false;
    public bool Startgame { get => startgame; set => startgame = value; }
    public GameObject player;

    void Start()
    {
    }

    void Update()
    {
        // z is kept at -10 so the camera stays in front of the 2D scene.
        Camera.main.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
        StartGame startGame = StartGameManeger.GetComponent<StartGame>();
        MainScriptBall mainScriptBall = player.GetComponent<MainScriptBall>();
        if (Input.GetKey(KeyCode.Mouse0))
        {
            Camera.main.GetComponent<AudioSource>().volume = 0.7f;
        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Camera.main.GetComponent<AudioSource>().volume = 1f;
        }
        // This is called every frame while health stays at zero, so HightScoreShake keeps growing
        // the text until its own cap.
        if (mainScriptBall.Healts <= 0)
        {
            mainScriptBall.HightScoreShake();
        }

        if (startGame.Startgame)
        {
            // A steady outward drift of 0.01 per frame; the two branches below add to it or work
            // against it.
            Camera.main.orthographicSize = Camera.main.orthographicSize + 0.01f;


            // Zoom-out branch: with the drift, the net gain is 0.05 per frame, so going from 8.4
            // to 13 takes about 92 frames. It is skipped while aiming.
            if (Camera.main.transform.position.y > 10f && !Input.GetKey(KeyCode.Mouse0) && Camera.main.orthographicSize < 13f)
            {
                Camera.main.orthographicSize = Camera.main.orthographicSize + 0.04f;
                HealtsObj.transform.localScale = HealtsObj.transform.localScale + new Vector3(0.0006f, 0.0006f);
                HealtsObj.transform.position = new Vector3(HealtsObj.transform.position.x, HealtsObj.transform.position.y + 0.025f);
                if (Camera.main.orthographicSize >= 13)
                {
                    Camera.main.orthographicSize = 13;
                }
                if (HealtsObj.transform.position.y > Camera.main.transform.position.y + 8.5f)
                {
                    HealtsObj.transform.position = new Vector3(HealtsObj.transform.position.x, Camera.main.transform.position.y + 8.5f);
                }
                // The scale snaps to 0.28 by 0.24 only when both axes have passed their limits.
                if (HealtsObj.transform.localScale.x >= 0.275f && HealtsObj.transform.localScale.y >= 0.235f)
                {
                    HealtsObj.transform.localScale = new Vector2(0.28f, 0.24f);
                }

            }
            // Zoom-in branch: with the drift, the net change is -0.04 per frame. At the floor, the
            // drift lifts the size to 8.41, this step takes it to 8.36, and the clamp returns it
            // to 8.4. At exactly y 10, neither branch runs.
            if (Camera.main.transform.position.y < 10f && Camera.main.orthographicSize >= 8.4f && !Input.GetKey(KeyCode.Mouse0))
            {

                Camera.main.orthographicSize = Camera.main.orthographicSize - 0.05f;
                HealtsObj.transform.localScale = HealtsObj.transform.localScale - new Vector3(0.0013f, 0.0013f);
                HealtsObj.transform.position = new Vector3(HealtsObj.transform.position.x, HealtsObj.transform.position.y - 0.04f);
                if (Camera.main.orthographicSize <= 8.4f)
                {
                    Camera.main.orthographicSize = 8.4f;
                }
                if (HealtsObj.transform.position.y < Camera.main.transform.position.y + 5.5f)
                {
                    HealtsObj.transform.position = new Vector3(HealtsObj.transform.position.x, Camera.main.transform.position.y + 5.5f);
                }
                // The lower clamp of 0.17 by 0.15 applies only when both axes are at or below it.
                if (HealtsObj.transform.localScale.x <= 0.17f && HealtsObj.transform.localScale.y <= 0.15f)
                {
                    HealtsObj.transform.localScale = new Vector2(0.17f, 0.15f);
                }
            }
        }
    }
}
