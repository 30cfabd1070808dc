/*
 * Pauses the level on load and resets the static count of destroyed enemies; NextButton hides the
 * speech bubble and resumes time. Once exactly 10 enemies are down and the dead panel is hidden,
 * Update shows the end panel and saves progress. level5Go shows an ad if one is ready, then loads
 * the next cutscene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Level4Code : MonoBehaviour {


    public GameObject TalkBuble;
    public GameObject Buttons;
    public GameObject LevelEndPanel;
    public GameObject DeadPanel;
    TerroristHealth terroristHealth;
    BuildingHealth buildingHealth;
    public int nextLevel = 4;
    // Use this for initialization
    void Start () {

        Time.timeScale = 0;
        TerroristHealth.YokEdilenDusmanlar = 0;
        print("YokEdilenDüşmanSayısı"+TerroristHealth.YokEdilenDusmanlar);

    }
	
	// Update is called once per frame
	void Update () {
       
        if (TerroristHealth.YokEdilenDusmanlar == 10 && DeadPanel.activeInHierarchy == false)
        {
            LevelEndPanel.SetActive(true);
            Buttons.SetActive(false);
            // Max keeps a higher saved value, so replaying an earlier level never lowers progress.
            PlayerPrefs.SetInt("levelReached", Mathf.Max(nextLevel, PlayerPrefs.GetInt("levelReached")));
        }

    }

    public void NextButton()
    {
        Time.timeScale = 1;
        print("girdi");
        TalkBuble.SetActive(false);
        Buttons.SetActive(true);
    }
    
    public void level5Go()
    {
        ShowVideoAd();
        Application.LoadLevel("Bolum3Video");
    }

    public void ShowVideoAd()
    {
        if (Advertisement.IsReady("video"))
        { Advertisement.Show("video"); }
    }

}
