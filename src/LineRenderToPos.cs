/*
 * Draws the aiming line from the ball to the cursor while the ball may be launched and the round
 * has started, and hides it when the button is released.
 */
using UnityEngine;

public class LineRenderToPos : MonoBehaviour
{
    private Vector3 StartPos;
    private Vector2 EndPos;
    LineRenderer lr;

    public GameObject MainBall;
    public GameObject StartGameManeger;

    // Start is called before the first frame update
    void Start()
    {
        lr = gameObject.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        MainScriptBall mainScriptBall = MainBall.GetComponent<MainScriptBall>();
        StartGame startGame = StartGameManeger.GetComponent<StartGame>();
        // Both flags are read from other components every frame; Click turns false after a launch
        // and true again on the next platform or target hit.
        if(mainScriptBall.Click && startGame.Startgame)
        {
            if (Input.GetKey(KeyCode.Mouse0))
            {
                lr.enabled = true;
                StartPos = MainBall.transform.position;
                lr.SetPosition(0, StartPos);
                lr.useWorldSpace = true;
                lr.numCapVertices = 10;
                // The cursor's screen position is turned into world space; storing it in a Vector2
                // drops z, so the end point is drawn at z 0.
                EndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                lr.SetPosition(1, EndPos);
            }
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                lr.enabled = false;
            }
        }
    }
}
