/*
 * Shows the map for the highest level reached and locks later level buttons, reading
 * "levelReached" from PlayerPrefs with 1 as the default.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour {
   public Button[] levelButtons;
    public GameObject[] maps;
    public int levelReached;
	// Use this for initialization
	void Start () {

    levelReached = PlayerPrefs.GetInt("levelReached", 1);
    maps[levelReached - 1].SetActive(true);

        for (int i = 0; i < levelButtons.Length; i++)
        {
            // Button i stands for level i+1. With levelReached 3, buttons at index 3 and up are
            // disabled and show "?".
            if (i + 1 > levelReached)
            {
                levelButtons[i].interactable = false;
                levelButtons[i].GetComponentInChildren<Text>().text = "?";
            }
        }
    }

    public void Geri()
    {
        Application.LoadLevel("GirisEkrani");
    }
}
