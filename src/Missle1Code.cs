/*
 * Pushes a rigidbody forward every frame and, on its first collision, plays a sound through the
 * object named Weapons, spawns an explosion effect, and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Missle1Code : MonoBehaviour
{
    public float thrust;
    public Rigidbody rb1;
    public GameObject Explosion1;
    public GameObject CloneExplosion1;
    public AudioSource source;
    public AudioClip[] Sesler;
    

    Weapons weapons;

    // Use this for initialization
    void Start()
    {
        rb1 = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame, so the missile's speed keeps building over its flight.
        rb1.AddForce(transform.forward * thrust);
    }
    public void OnCollisionEnter(Collision target)
    {
        GameObject.Find("Weapons").GetComponent<AudioSource>().PlayOneShot(Sesler[0]);
        CloneExplosion1 = Instantiate(Explosion1, transform.position, transform.rotation);
        Destroy(gameObject);
        Destroy(CloneExplosion1, 5);
    }


}
