using UnityEngine;

/// <summary>
/// Steers this body toward the nearest TerroristGoPoint, picked once at spawn, and halts it on
/// arrival.
/// </summary>
public class TerroristWay : MonoBehaviour
{
    public Rigidbody homingMissile; // the rocket being shot
    public float missileVelocity = 100f; // forward velocity of the rocket
    public float turn = 20f; // how hard should the missile turn
    private Transform target; // target to move to
    public float fuseDelay; // detonation time
    public bool stop = false;
    public Animator animator;
    public GameObject ak47;

    // Use this for initialization
    void Start()
    {
        Fire(); // when spawned, fire
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void FixedUpdate()
    {
        if (stop == false)
        {
            // target stays null if no TerroristGoPoint existed when Fire ran, and then nothing
            // moves.
            if (target == null || homingMissile == null) return; // if no target,return

            homingMissile.velocity = transform.forward * missileVelocity; // set velocity

            // get the target rotation and current rotation
            Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
            // turn is the largest rotation in degrees allowed per physics step, so the path curves
            // instead of snapping.
            homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, turn));
        }
        else
        {
            // Once stopped, kinematic mode keeps physics from pushing the body further.
            homingMissile.isKinematic = true;
        }

    }

   public void Fire()
    {
        // get all possible targets
       float distance = Mathf.Infinity;
        // Squared distances keep the same order as real distances, so no square root is needed.
        foreach (GameObject goPoint in GameObject.FindGameObjectsWithTag("TerroristGoPoint"))
        {
            var diff = (goPoint.transform.position - transform.position).sqrMagnitude;
            if (diff < distance)
            {
                distance = diff;
                target = goPoint.transform;
            }
        }
    }

    void OnTriggerEnter(Collider theCollision)
    {
        if (theCollision.gameObject.tag == "TerroristGoPoint")
        {
            stop = true;
            animator.SetBool("IsStop", true);
        }
        if (theCollision.gameObject.name == "terrorist(Clone)")
        {
            stop = true;
            animator.SetBool("IsStop", true);
        }

    }
}
