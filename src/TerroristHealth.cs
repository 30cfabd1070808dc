/*
 * Keeps a terrorist's health, lowering it by fixed amounts when missile or machine-gun colliders
 * enter its trigger, and destroys the object once health reaches zero. Each death raises a static
 * counter shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class TerroristHealth : MonoBehaviour {

    public float startHealth;
    private float health;
    public Image HealthBar;
    public bool terroristiSActive;
    public static int YokEdilenDusmanlar =0;
    public TerroristWay teroristWayCode;
    public ParticleSystem blood;

    // Use this for initialization
    void Start()
    {
        health = startHealth;
    }

    // Update is called once per frame
    void Update()
    {
        TakeDamage();
    }

    public void TakeDamage()
    {
        // Checked every frame, so on a 100-health enemy one missile hit (50) and two bullets (10
        // each) leave the bar at 0.3.
        HealthBar.fillAmount = health / startHealth;
        if (health <= 0)
        {
            Destroy(this);
            Destroy(gameObject);
            YokEdilenDusmanlar++; // O an yok edilen düşmanların sayısını artırıyor.
        }
    }


    public void OnTriggerEnter(Collider target)
    {

        if (target.gameObject.tag == "missle1")
        {
            health -= 50f;
           
        }
        else if (target.gameObject.tag == "machineGun")
        {
            health -= 10f;

        }
    }
   
    
    public void OnTriggerStay(Collider target)
    {
        if (target.gameObject.name == "terrorist(Clone)")
        {
            teroristWayCode.animator.SetBool("IsStop", true);


        }

    }

    void Hasar()
    {
        health -= 1f * Time.deltaTime;
    }
}
