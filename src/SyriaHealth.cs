/*
 * Tracks a soldier's health, which drains 0.5 per second while it stays in a "SniperHasarArea"
 * trigger, until Level5Code sets hasardurdur. At zero health with no end panel up, TakeDamage
 * shows the dead panel, sets the static death flag, destroys the object and pauses time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

#pragma warning disable 618

public class SyriaHealth : MonoBehaviour
{
    public static int YokEdilenBinalar = 0;
    public float startHealth;
    float health;
    public Image HealthBar;
    public bool terroristiSActive;
    public GameObject DeadPanel;
    public GameObject levelendpanel;

    public static bool syriaSoldierIsDead;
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
        if (health <= 0&& !levelendpanel.activeInHierarchy)
        {
            DeadPanel.SetActive(true);

            Destroy(this);
            Destroy(gameObject);
            syriaSoldierIsDead = true;
            Time.timeScale = 0;


        }
    }

    void OnTriggerStay(Collider target)
    {
        if (target.gameObject.tag == "SniperHasarArea" && Level5Code.hasardurdur == false)
        {
            health -= 0.5f * Time.deltaTime;
            TakeDamage();
        }
    }
}
