/*
 * Moves the object at speed units per second along the Waypoints.points path, switching to the
 * next point once within 0.4 units.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    private Transform target;
    private int wavepointIndex;
    public float speed=10f;
   
    // Start is called before the first frame update
    void Start()
    {
       
        target = Waypoints.points[0];
        
    }

   
    void Update()
    {
        Vector3 dir = target.position - transform.position;

        transform.Translate(dir.normalized*speed * Time.deltaTime,Space.World);

        if (Vector3.Distance(transform.position,target.position) <= 0.4f)
        {
            GetNextWaypoint();
        }
        

    }
    void GetNextWaypoint()
    {
        // Reaching the final point removes the object instead of moving the index past the end of
        // the array.
        if(wavepointIndex >=Waypoints.points.Length-1)
        {
            Destroy(gameObject);
            return;
        }
        wavepointIndex++;
        target = Waypoints.points[wavepointIndex];
    }
}
