/*
 * Tracks a building's health, draining it while a terrorist clone stays inside its trigger and
 * ending the level when health reaches zero. The static count of destroyed buildings is shared by
 * all instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveArea : MonoBehaviour {

    public float startHealth;
    private float health;
    public Image HealthBar;
    public bool terroristiSActive;
    public GameObject DeadPanel;
    public GameObject levelendpanel;
    public ParticleSystem blood;
    public static int YokEdilenBinalar =0;
    public GameObject Explos;
    public static bool lost;
    // Use this for initialization
    void Start () {
        health = startHealth;
	}
	
	// Update is called once per frame
	void Update () {
        TakeDamage();

    }

    public void TakeDamage()
    {
        // Runs every frame, so the bar always mirrors health; for example, 30 of 100 gives a fill
        // of 0.3.
        HealthBar.fillAmount = health / startHealth;
        // The check on the level-end panel stops the building from being destroyed once that panel
        // is already showing.
        if (health <= 0 && levelendpanel.activeInHierarchy == false)
        {
            Instantiate(Explos, transform.position, transform.rotation);
            Destroy(this);
            Destroy(gameObject);
            DeadPanel.SetActive(true);
            YokEdilenBinalar++;
            Time.timeScale = 0;
           
        }
    }

    public void OnTriggerEnter(Collider target)
    {

    }
    public void OnTriggerStay(Collider target)
    {
        // Matches on the object name, so only spawned terrorist instances drain health, at one
        // point per second of contact.
        if (target.gameObject.name == "terrorist(Clone)")
        {
            terroristiSActive = true;
            if (terroristiSActive == true)
            {
                Hasar();
                
            }
            
        }
        else
        {
            terroristiSActive = false;
        }
    }
    void Hasar()
    {
        health -= 1f * Time.deltaTime;
        
    }
}
