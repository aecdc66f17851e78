/*
 * Removes its own GameObject when the main camera has orthographic size 6 and x exactly 0, or when
 * its y is exactly 0 on its own, because && binds before ||.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    public GameObject StartGameScript;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.orthographicSize == 6&& Camera.main.transform.position.x==0|| Camera.main.transform.position.y == 0)
        {
            DestroyObjectsVoid();
        }
    }
    public void DestroyObjectsVoid()
    {
        Destroy(this.gameObject);
    }
}
