/*
 * Moves a projectile forward at its set speed every frame and destroys it after 3 seconds or on
 * its first collision. A collision leaves an explosion that is removed 5 seconds later.
 */
using UnityEngine;

public class MachineGunCode : MonoBehaviour {

    private float speed = 10f;

    public GameObject MachineGunExplosion;
    public GameObject CloneMachineGunExplosion;
    // Use this for initialization
    void Start () {
        Destroy(gameObject, 3f);
    }

    public void SetSpeed(float newSpeed)
    {
        speed = newSpeed;
    }

	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.forward * Time.deltaTime * speed);

	}

    void OnCollisionEnter(Collision target)
    {
       CloneMachineGunExplosion = Instantiate(MachineGunExplosion, transform.position, transform.rotation);
        Destroy(gameObject);
        Destroy(CloneMachineGunExplosion,5f);
    }
}
