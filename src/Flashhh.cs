/*
 * Blinks a sprite by counting frames: the renderer flips every delay + 1 frames. With delay 20,
 * the sprite shows for 21 frames and hides for 21, so the speed depends on the frame rate.
 */
using UnityEngine;

public class Flashhh : MonoBehaviour
{
    public SpriteRenderer mySpriteRenderer;
    public int delay = 20;

    private int counter;
    private bool toggle;

    // Update is called once per frame
    void Update()
    {
        Flash(mySpriteRenderer);
    }

    void Flash(SpriteRenderer spriteRen)
    {
        if (counter >= delay)
        {
            counter = 0;
            toggle = !toggle;

            if (toggle)
            {
                spriteRen.enabled = true;
            }
            else
            {
                spriteRen.enabled = false;
            }
        }
        else
        {
            counter += 1;
        }
    }
}
