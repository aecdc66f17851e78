/*
 * Drives a ball with a simpler scheme. Holding the mouse slows time to 0.3, health drains over
 * time and is shown on a bar, and releasing launches the ball towards the cursor. Hitting a Circle
 * destroys it and pushes the ball along its right vector.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    float healts = 1;
    Rigidbody2D rg;
    Transform ball;

    public UnityEngine.UI.Image BarHealts;
    public float CofImpilse;

    float speed;

    bool click = true;



    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        ball = GetComponent<Transform>();
    }
    private void FixedUpdate()
    {
        // Time scale is set in FixedUpdate, so it changes only on physics steps; any frame without
        // the held button restores 1.
        if (Input.GetKey(KeyCode.Mouse0) & click)
        {
            Time.timeScale = 0.3f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
    void Update()
    {
        // The drain scales with scaled delta time: a full bar empties in 10 s at normal speed and
        // in about 33 s at time scale 0.3.
        healts = healts - Time.deltaTime * 0.1f;

        BarHealts.fillAmount = healts;

        Ray cursorRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(transform.position, cursorRay.direction * 50, Color.red);
        if (Input.GetKeyUp(KeyCode.Mouse0) & click)
        {


            Debug.Log("Syka " + speed);
            // For an orthographic camera, the ray origin is the cursor's world point, so the
            // impulse is the offset from ball to cursor with only y scaled. An offset of (2, 3)
            // with CofImpilse 1.5 gives (2, 4.5).
            rg.AddForce(new Vector2(cursorRay.origin.x - ball.position.x, (cursorRay.origin.y - ball.position.y) * CofImpilse), ForceMode2D.Impulse);
            click = false;
        }
        transform.Translate(0, 0, 0);

    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Circle")
        {
            Destroy(collision.gameObject);

            // transform.right follows the ball's rotation, so the push direction turns with it.
            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * CofImpilse, ForceMode2D.Impulse);
            click = true;

        }
        if (collision.gameObject.tag == "Platform")
        {
            click = true;
        }
    }
}
