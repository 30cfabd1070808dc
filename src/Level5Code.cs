using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Level5Code : MonoBehaviour {


    public GameObject TalkBuble;
    public GameObject Buttons;
    public GameObject LevelEndPanel;
    public GameObject DeadPanel;

    /// <summary>
    /// Static flag read by SyriaHealth. While true, the sniper area deals no damage.
    /// </summary>
    public static bool hasardurdur = false;

    public GameObject audio;



    public int nextLevel = 5;
    // Use this for initialization
    void Start () {

        // Starts paused until NextButton. Both static counters and both static flags are reset so
        // earlier scenes, or an earlier try at this level, don't count.
        Time.timeScale = 0;
        TerroristHealth.YokEdilenDusmanlar = 0;
        BuildingHealth.YokEdilenBinalar = 0;
        SyriaHealth.syriaSoldierIsDead = false;
        hasardurdur = false;

    }
	
	// Update is called once per frame
	void Update () {
       
        // Needs exactly 3 enemies and 3 buildings destroyed, the soldier alive, and no defeat
        // panel showing.
        if (TerroristHealth.YokEdilenDusmanlar == 3 && BuildingHealth.YokEdilenBinalar == 3 && SyriaHealth.syriaSoldierIsDead == false&&DeadPanel.activeInHierarchy==false)
        {
            LevelEndPanel.SetActive(true);
            Buttons.SetActive(false);
            PlayerPrefs.SetInt("levelReached", Mathf.Max(nextLevel, PlayerPrefs.GetInt("levelReached")));
            hasardurdur = true;
            audio.SetActive(false);
        }

    }

    public void NextButton()
    {
        Time.timeScale = 1;
        print("girdi");
        TalkBuble.SetActive(false);
        Buttons.SetActive(true);
    }
    
    public void level6Go()
    {
        ShowVideoAd();
        Application.LoadLevel("Bolum4Video");
    }

    public void ShowVideoAd()
    {
        if (Advertisement.IsReady("video"))
        { Advertisement.Show("video"); }
    }

}
