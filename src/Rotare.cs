using UnityEngine;

public class Rotare : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    // Update is called once per frame
    void Update()
    {
        // The rotation is applied every frame, not scaled by time, so spin speed follows the frame
        // rate.
        transform.Rotate(new Vector3(x, y, z));   
    }
}
