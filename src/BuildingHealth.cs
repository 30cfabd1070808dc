/*
 * Gives a building health that missiles drain by 60 per hit, machine-gun rounds by 5, and touching
 * terrorist clones by 1 per second. At zero or below it spawns an explosion, adds one to the
 * static YokEdilenBinalar count that every building shares, and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingHealth : MonoBehaviour
{
    public float startHealth;
    private float health;
    public Image HealthBar;
    public bool terroristiSActive;
    public static int YokEdilenBinalar = 0;
    public GameObject Explos;
    // Start is called before the first frame update
    void Start()
    {
        health = startHealth;
    }

    // Update is called once per frame
    void Update()
    {
       
    }


    public void TakeDamage()
    {
        // The bar and the death check only run here, on missile and machine-gun hits; Hasar lowers
        // health without calling this, so terrorist drain is shown and acted on at the next hit.
        HealthBar.fillAmount = health / startHealth;


        if (health <= 0)
        {
            Instantiate(Explos, transform.position, transform.rotation);
            YokEdilenBinalar++;
            print(name + " " + YokEdilenBinalar);
            Destroy(this);
            Destroy(gameObject);

        }



    }


    public void OnTriggerEnter(Collider target)
    {

        if (target.gameObject.tag == "missle1")
        {
            // With startHealth 100, two missiles leave -20, which destroys the building.
            health = health - 60;
            TakeDamage();
        }
        else if (target.gameObject.tag == "machineGun")
        {
            health = health - 5;
            TakeDamage();
        }
            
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
        if(terroristiSActive)
        {

            Hasar();
        }

    }
    void Hasar()
    {
    
        health -= 1 * Time.deltaTime;
    }
}
