/*
 * Acts as a homing enemy missile: on spawn it plays a sound and locks onto the nearest object
 * tagged target. Each physics step it sets its forward speed and turns up to turn degrees toward
 * that target. Hitting a target stops its smoke and removes it, and entering flares spawns an
 * explosion effect. targetCreateFlares drops flares at the object named MissleInstanitePoint and
 * stops the EnemyMainCode audio.
 */
using UnityEngine;

public class EnemyMissle : MonoBehaviour
{
    public Rigidbody homingMissile;
    public float fuseDelay;
    public GameObject enemymissle;
    public GameObject missileMod;
    public GameObject explosion;
    public GameObject Flares;
    public GameObject MissleinstanitePoint;
    public ParticleSystem SmokePrefab;
    public AudioClip missileClip;
    public AudioSource enemyMainCodeAudioSource;

    private Transform target;
    public float missileVelocity = 100.0f;
    public float turn = 20.0f;

    // Start is called before the first frame update
    void Start()
    {
        enemyMainCodeAudioSource = GameObject.Find("EnemyMainCode").GetComponent<AudioSource>();
        MissleinstanitePoint = GameObject.Find("MissleInstanitePoint");
        Fire();
    }

    // Update is called once per frame
    void Update()
    {
      

    }
    void FixedUpdate()
    {
        // The target is chosen only once, in Fire; if nothing tagged target existed then, the
        // missile is never steered.
        if (target == null || homingMissile == null)
        {
            return;
        }

        homingMissile.velocity = transform.forward * missileVelocity;

        var targetRotation = Quaternion.LookRotation(target.position - transform.position);

        // RotateTowards caps the turn at each step; turn 20 allows at most 20 degrees per physics
        // step.
        homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation,
        targetRotation, turn));

    }

    public void Fire()
    {
        AudioSource.PlayClipAtPoint(missileClip, transform.position);
        float dist = Mathf.Infinity;

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("target");

        foreach (GameObject enemy in enemies)
        {
            var curDist = (enemy.transform.position - transform.position).sqrMagnitude;
            if (curDist < dist)
            {
                dist = curDist;
                target = enemy.transform;
            }
        }
    }
    void OnCollisionEnter(Collision theCollision)
    {
        if (theCollision.gameObject.tag == "target")
        {

            // Zero emission stops new smoke particles from being produced.
            SmokePrefab.emissionRate = 0;
            Destroy(missileMod);
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.tag == "Flares")
        {
            // This only spawns an effect; the missile itself stays.
            Instantiate(explosion, transform.position, transform.rotation);
        }
    }

    public void targetCreateFlares()
    {
        Instantiate(Flares, MissleinstanitePoint.transform.position, MissleinstanitePoint.transform.rotation);
        print("flaresflares");
        enemyMainCodeAudioSource.Stop();
    }
}
