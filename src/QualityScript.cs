/*
 * Doubles this object's light range from 8 to 16 while the mouse is held and time runs slower than
 * 0.9, as during slow-motion aiming.
 */
using UnityEngine;

public class QualityScript : MonoBehaviour
{
    Light light;
    // Start is called before the first frame update
    void Start()
    {
        light = gameObject.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Mouse0) && Time.timeScale < 0.9f) 
        {
            light.range = 16;
            
        }
        else
        {
            light.range = 8f;
        }
    }
}
