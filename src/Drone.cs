/*
 * Orbits the object around Map's position on the world vertical axis; speedAround is in degrees
 * per second, so 100 completes a circle in 3.6 seconds.
 */
using UnityEngine;

public class Drone : MonoBehaviour
{

    public float thrust;

    public Rigidbody rb;

    public GameObject Map;


    public float speedAround = 100f;
    // Start is called before the first frame update
    void Start()
    {

        rb = GetComponent<Rigidbody>();

    }


    void FixedUpdate()
    {






    }



    void Update()
    {
        transform.RotateAround(Map.transform.position, Vector3.up, speedAround * Time.deltaTime);
    }
}
