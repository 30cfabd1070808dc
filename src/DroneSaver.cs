/*
 * Acts as a homing counter-missile: on spawn it plays a sound and locks onto the nearest object
 * tagged enemyMissle. Each physics step it flies forward at missileVelocity while turning at most
 * turn degrees toward that target. On touching an enemy missile it destroys that missile, stops
 * its own smoke, and removes itself and its model.
 */
using UnityEngine;


public class DroneSaver : MonoBehaviour
{
    public Rigidbody homingMissile;
    public float fuseDelay;
    public GameObject missileMod;
    public ParticleSystem SmokePrefab;
    public AudioClip missileClip;
    

    private Transform target;
    public float missileVelocity = 100.0f;
    public float turn = 20.0f;

    // Start is called before the first frame update
    void Start()
    {
        Fire();
    }

    void FixedUpdate()
    {
        // There is no target when nothing tagged enemyMissle existed at Fire time or the target
        // has since been destroyed, and then no steering is applied.
        if (target == null || homingMissile == null)
        {
            return;
        }

        homingMissile.velocity = transform.forward * missileVelocity;

        var targetRotation = Quaternion.LookRotation(target.position - transform.position);

        homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation,
        targetRotation, turn));
    }

    public void Fire()
    {
        AudioSource.PlayClipAtPoint(missileClip, transform.position);
        float dist = Mathf.Infinity;

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemyMissle");

        foreach (GameObject enemy in enemies)
        {
            // Squared distance ranks objects the same as true distance without needing a square
            // root.
            var curDist = (enemy.transform.position - transform.position).sqrMagnitude;
            if (curDist < dist)
            {
                dist = curDist;
                target = enemy.transform;
            }
        }
    }
    private void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.tag == "enemyMissle")
        {
            Destroy(target.gameObject);
            SmokePrefab.emissionRate = 0;
            Destroy(missileMod);
            Destroy(gameObject);
        }
    }
}
