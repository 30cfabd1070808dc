/*
 * Runs the level's progress: time starts paused until NextButton dismisses the talk bubble, and
 * the shared destroyed-building count is reset. Five destroyed buildings reveal apoBuild, and a
 * sixth shows the end panel and unlocks nextLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2Code : MonoBehaviour
{
    public int nextLevel = 2;
    private TerroristHealth terroristHealth;
    private BuildingHealth buildingHealth;

    public GameObject apoBuild;
    public GameObject TalkBuble;
    public GameObject Buttons;
    public GameObject LevelEndPanel;
   

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0;
        BuildingHealth.YokEdilenBinalar = 0;

        print("YokEdilenDüşmanSayısı" + BuildingHealth.YokEdilenBinalar);
    }

    // Update is called once per frame
    void Update()
    {

        if (BuildingHealth.YokEdilenBinalar == 5)
        {
            apoBuild.SetActive(true);
        }

        if (BuildingHealth.YokEdilenBinalar == 6)
        {
            LevelEndPanel.SetActive(true);
            Buttons.SetActive(false);
            // Max keeps any higher unlock already saved; for example, a saved 4 with nextLevel 2
            // stays 4.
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
    public void Level3Go()
    {

        Application.LoadLevel("Bolum1Video");
    }
}
