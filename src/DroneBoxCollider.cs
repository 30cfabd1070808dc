/*
 * Tracks the player drone's health against enemy missiles, showing damage overlays and, on the
 * third hit, a fall animation followed by a death panel. From that panel the player can restart,
 * go to the menu, or watch a rewarded ad. A finished ad sets isAdSuccessful, and the next Update
 * uses it to unlock a level and load a video scene chosen by the current scene index.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class DroneBoxCollider : MonoBehaviour
{
    public int Health = 100;
    public GameObject Broke1;
    public GameObject Broke2;
    public AudioClip[] Sesler;
    public GameObject RedFrame;
    public GameObject ihaCam;
    public GameObject BlackDead;
    public GameObject deadPanel;
    public float slowdownLenght = 2f;

    public AudioSource enemyMainCodeAudioSource;
    public GameObject SmallExplosion;
    public bool isAdSuccessful;
    void Start()
    {
        enemyMainCodeAudioSource = GameObject.Find("EnemyMainCode").GetComponent<AudioSource>();
        ihaCam = GameObject.Find("IHAcamera");
        BlackDead = GameObject.Find("BlackDead");
        // It is found by name while still active and only then hidden, since GameObject.Find does
        // not return inactive objects.
        BlackDead.SetActive(false);
    }

    void Update()
    {
        if(isAdSuccessful)
        {
            print("Demeeeeee::::::::::::::::::::..sdaksdlnasjdnakjlsd");
            // The flag is cleared first so the level unlock and scene load run only once.
            isAdSuccessful = false;
            // Scene index decides the unlock: 10 saves levelReached 6, 9 saves 5, 7 saves 3, and
            // any other scene saves 4.
            if(Application.loadedLevel == 10)
            {
                PlayerPrefs.SetInt("levelReached", 6);
                Application.LoadLevel("video");
            }
            else if(Application.loadedLevel == 9)
            {
                PlayerPrefs.SetInt("levelReached", 5);
                Application.LoadLevel("Bolum4Video");
            }
            else if (Application.loadedLevel == 7)
            {
                PlayerPrefs.SetInt("levelReached", 3);
                Application.LoadLevel("Bolum2Video");
            }
            else
            {
                PlayerPrefs.SetInt("levelReached", 4);
                Application.LoadLevel("Bolum3Video");
            }
        }


    }





    void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.tag == "enemyMissle")
        {
            enemyMainCodeAudioSource.Stop();
            GetComponent<AudioSource>().PlayOneShot(Sesler[0]);
            Destroy(target.gameObject);
            Instantiate(SmallExplosion, transform.position, transform.rotation);
            // The exact-value checks below rely on starting at 100: hits leave 66, then 32, then
            // -2, and a fourth hit (-36) matches no branch.
            Health -= 34;

            if (Health == 66)
            {
                Broke1.SetActive(true);
                RedFrame.SetActive(true);


            }
            else if (Health == 32)
            {
                Broke1.SetActive(false);
                Broke2.SetActive(true);
            }
            else if (Health == -2)
            {

                BlackDead.SetActive(true);
                ihaCam.GetComponent<Animation>().Play("ihaCamFall");
                BlackDead.GetComponent<Animation>().Play("BlackDead");
                // The 4.27-second delay lets the fall animation play before the death panel
                // appears.
                Invoke("Explosion", 4.27f);
            }
        }
    }
    void Explosion()
    {
        BlackDead.GetComponent<Animation>().Stop("BlackDead");
        ihaCam.GetComponent<Animation>().Stop("ihaCamFall");
        GetComponent<AudioSource>().PlayOneShot(Sesler[0]);
        deadPanel.SetActive(true);



    }
    public void Restart()
    {

        Application.LoadLevel(Application.loadedLevel);
    }
    public void Menu()
    {
        // Time scale is set back to 1 so the menu scene starts with time running.
        Time.timeScale = 1;
        Application.LoadLevel("GirisEkrani");
    }
    public void SkipTolevel5()
    {
        ShowRewardedAd();
    }
    public void ShowRewardedAd()
    {

        // When no rewarded ad is ready, the call does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
          
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished ad grants the skip; skipped and failed results are just logged.
                isAdSuccessful = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
        
    
}
