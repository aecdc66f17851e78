/*
 * Scatters a fixed batch of prefab copies over a rectangle above the origin each time
 * RandomSpawnObject is called. Start and Update are empty, so nothing spawns until another script
 * calls that method.
 */
using UnityEngine;

public class RandomSpawn : MonoBehaviour
{
    public GameObject Red;
    public GameObject Yellow;
    public GameObject White;
    public GameObject Purple;
    public GameObject green;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RandomSpawnObject()
    {
        // Each call adds 300 Red, 20 Yellow, 30 Purple, 30 White and 20 green copies, 400 in all,
        // and leaves earlier copies in place.
        for (int i = 0; i < 300; i++)
        {
            // x falls in -150 to 150, y in 0 to 150 and z is fixed at 0, so every copy lies in the
            // z=0 plane at or above y=0.
            Vector3 randomSpawn = new Vector3(Random.Range(-150f, 150f), Random.Range(0f, 150f), 0);
            Instantiate(Red, randomSpawn, Quaternion.identity);
        }
        for (int i = 0; i < 20; i++)
        {
            Vector3 randomSpawn = new Vector3(Random.Range(-150f, 150f), Random.Range(0f, 150f), 0);
            Instantiate(Yellow, randomSpawn, Quaternion.identity);
        }
        for (int i = 0; i < 30; i++)
        {
            Vector3 randomSpawn = new Vector3(Random.Range(-150f, 150f), Random.Range(0f, 150f), 0);
            Instantiate(Purple, randomSpawn, Quaternion.identity);
        }
        for (int i = 0; i < 30; i++)
        {
            Vector3 randomSpawn = new Vector3(Random.Range(-150f, 150f), Random.Range(0f, 150f), 0);
            Instantiate(White, randomSpawn, Quaternion.identity);
        }
        for (int i = 0; i < 20; i++)
        {
            // Only green uses the wider box, with x in -200 to 200 and y in 0 to 200.
            Vector3 randomSpawn = new Vector3(Random.Range(-200f, 200f), Random.Range(0f, 200f), 0);
            Instantiate(green, randomSpawn, Quaternion.identity);
        }
    }
}
