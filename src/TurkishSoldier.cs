/*
 * Drains health by 1 per second while the object stays in a "HasarArea" trigger, setting the bar
 * fill to health divided by startHealth. At zero it adds one to the static DeadTurkishSoldier
 * count that Level6Code checks, then destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TurkishSoldier : MonoBehaviour
{
    public static int DeadTurkishSoldier = 0;
    public float startHealth;
    float health;
    public Image HealthBar;
    public bool terroristiSActive;

    // Use this for initialization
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
        HealthBar.fillAmount = health / startHealth;
        if (health <= 0)
        {
            DeadTurkishSoldier = DeadTurkishSoldier + 1;

            Destroy(gameObject);
            Destroy(this);
        }
    }

    void OnTriggerStay(Collider target)
    {
        if (target.gameObject.tag == "HasarArea")
        {
            health -= 1f * Time.deltaTime;
            TakeDamage();
        }
    }
}
