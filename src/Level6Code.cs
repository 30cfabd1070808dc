/*
 * Runs the last level. Start pauses time and resets the destroyed-building and dead-soldier
 * counters, and NextButton resumes play. Update checks for a loss before a win, and each panel
 * blocks the other once shown. videoGo shows an ad, saves level 6 and loads the closing video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Level6Code : MonoBehaviour {


    public GameObject TalkBuble;
    public GameObject Buttons;
    public GameObject LevelEndPanel;
    public GameObject DeadPanel;
    public GameObject HasarArea;
    public LevelSelector levelsel;
    // Use this for initialization
    void Start () {

        Time.timeScale = 0;
        BuildingHealth.YokEdilenBinalar = 0;
        TurkishSoldier.DeadTurkishSoldier = 0;
    }
	
	// Update is called once per frame
	void Update () {
       
        // Seven dead soldiers show the dead panel and pause time, unless the end panel is already
        // up.
        if (TurkishSoldier.DeadTurkishSoldier == 7 && LevelEndPanel.activeInHierarchy==false)
        {
            DeadPanel.SetActive(true);
            Buttons.SetActive(false);
            Time.timeScale = 0;
        }

        else if(BuildingHealth.YokEdilenBinalar == 5 && DeadPanel.activeInHierarchy == false) {
            LevelEndPanel.SetActive(true);
            Buttons.SetActive(false);
            // Only the win branch hides the damage area; the loss branch leaves it active but
            // stops time instead.
            HasarArea.SetActive(false);

        } 
       

    }

    public void NextButton()
    {
        Time.timeScale = 1;
        print("girdi");
        TalkBuble.SetActive(false);
        Buttons.SetActive(true);
    }
    public void videoGo()
    {
        ShowVideoAd();
        // Level 6 is the last: the saved value becomes 6 unless it already is, however often it is won.
        int levelReached = PlayerPrefs.GetInt("levelReached");
        levelReached = Mathf.Max(levelReached, 6);
        PlayerPrefs.SetInt("levelReached", levelReached);
        Application.LoadLevel("video");

    }

    public void ShowVideoAd()
    {
    if (Advertisement.IsReady("video"))
    { Advertisement.Show("video"); }
    }

}
