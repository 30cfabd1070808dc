/*
 * Runs a level won through two static counters. Start pauses time and zeroes the
 * destroyed-building and passed-car counts, and NextButton resumes play. Update shows the end
 * panel and saves progress. level4Go shows an ad if one is ready, then loads the next cutscene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Level3Code : MonoBehaviour {


    public GameObject TalkBuble;
    public GameObject Buttons;
    public GameObject LevelEndPanel;
    public GameObject DeadPanel;
    public GameObject Flares;
    public GameObject MissleinstanitePoint;

    bool winPanelActive;
    public int nextLevel = 3;
    // Use this for initialization
    void Start () {

        Time.timeScale = 0;
        BuildingHealth.YokEdilenBinalar = 0;
        MaxCarEnter.MaxCarNumber = 0;

    }
	
	// Update is called once per frame
	void Update () {
       
        // A win needs at least 8 buildings, at most 2 cars and a sum of at least 10, such as 8+2
        // or 10+0. winPanelActive keeps this from firing every frame, and a visible dead panel
        // blocks it.
        if (MaxCarEnter.MaxCarNumber + BuildingHealth.YokEdilenBinalar >= 10 && MaxCarEnter.MaxCarNumber <= 2 && BuildingHealth.YokEdilenBinalar >= 8 && winPanelActive==false && DeadPanel.activeInHierarchy==false)
        {
            LevelEndPanel.SetActive(true);
            Buttons.SetActive(false);
            PlayerPrefs.SetInt("levelReached", Mathf.Max(nextLevel, PlayerPrefs.GetInt("levelReached")));
            winPanelActive = true;
        }

    }

    public void NextButton()
    {
        Time.timeScale = 1;
        TalkBuble.SetActive(false);
        Buttons.SetActive(true);
    }
    
    public void level4Go()
    {
        ShowVideoAd();
        Application.LoadLevel("Bolum2Video");
    }

    public void ShowVideoAd()
    {
        if (Advertisement.IsReady("video"))
        { Advertisement.Show("video"); }
    }

}
