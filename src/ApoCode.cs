/*
 * Gives a target building a health pool that missiles and nearby terrorist clones drain, shown on
 * a fill bar. When the pool empties, a missile animation plays from a second camera, and five
 * seconds later the building explodes and counts toward BuildingHealth.YokEdilenBinalar. Update
 * calls TakeDamage each frame, which both refreshes the bar and checks the thresholds; the trigger
 * handlers only lower health.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApoCode : MonoBehaviour
{
    public float startHealth;
    private float health;
    public Image HealthBar;
    public bool terroristiSActive;
    public static int YokEdilenBinalar = 0;
    public Camera ihaCam;
    public Camera MissleCam;
    public GameObject ApoAnimMissle;
    public GameObject Explos;
    public AudioClip[] Sesler;
    public GameObject Black;
    private Weapons weapons;
    public GameObject Aims;
    // Start is called before the first frame update
    void Start()
    {

        ApoAnimMissle.SetActive(false);
        ihaCam.enabled = true;
        MissleCam.enabled = false;
        health = startHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so health at 10 or under, and at 0 or under, is seen right after a hit.
        TakeDamage();

    }
    public void TakeDamage()
    {
        // The fill runs from 1 at full health to 0; for example, startHealth 50 and health 20 give
        // 0.4.
        HealthBar.fillAmount = health / startHealth;    
        // Ranges, not exact values: a terrorist clone in contact drains health by fractions.
        if (health <= 10 && health > 0)
        {
            Black.SetActive(true);
        }
        else if (health <= 0)
        {
            // Switches to the missile camera and hides the aims while the animation plays;
            // Explosion restores both after 5 seconds.
            ApoAnimMissle.SetActive(true);
            ihaCam.enabled = false;
            MissleCam.enabled = true; 
            ApoAnimMissle.GetComponent<Animation>().Play("ApuMissle");
            Aims.SetActive(false);
            Invoke("Explosion", 5f);
          

        }


    }

    void Explosion()
    {
        ApoAnimMissle.GetComponent<Animation>().Stop("ApuMissle");
        GameObject.Find("Weapons").GetComponent<AudioSource>().PlayOneShot(Sesler[1]);
        Instantiate(Explos, transform.position, transform.rotation);
        ihaCam.enabled = true;
        MissleCam.enabled = false;
        // Increments BuildingHealth's shared counter rather than this class's own
        // YokEdilenBinalar, so the level script counts this building with the others.
        BuildingHealth.YokEdilenBinalar++;
        Aims.SetActive(true);
        Destroy(this);
        Destroy(gameObject);
        Destroy(ApoAnimMissle);
    }

    public void OnTriggerEnter(Collider target)
    {
        // Each missile contact removes 10, so a startHealth of 30 falls after three hits.
        if (target.gameObject.tag == "missle1")
            health -= 10;
    }

    public void OnTriggerStay(Collider target)
    {



        if (target.gameObject.name == "terrorist(Clone)")
        {

            terroristiSActive = true;




        }

        else
        {

            terroristiSActive = false;


        }
        if (terroristiSActive)
        {

            Hasar();
        }

    }
    void Hasar()
    {

        // Contact drains 1 point per second, scaled by frame time.
        health -= 1 * Time.deltaTime;
    }
}
