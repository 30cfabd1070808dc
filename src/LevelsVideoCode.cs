/*
 * Cutscene controller shared by several video scenes. Start picks a handler by the loaded scene's
 * build index and schedules it after a fixed delay. Each handler writes the next level key to
 * GecisCode.level and loads the transition scene; the last handler points to the entry screen.
 */
using UnityEngine;

public class LevelsVideoCode : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Levels can leave time paused, and Invoke delays run on scaled time, so without this
        // reset the handler would never fire.
        Time.timeScale = 1;
        // Build indexes 11 to 15 map to handlers 1 to 5, with delays of 17, 17, 27, 27 and 47
        // seconds. Any other index schedules nothing.
        if (Application.loadedLevel == 11)
        {
            Invoke("Bolum1VideoInvoke", 17);
        }
        else if (Application.loadedLevel == 12)
        {
            Invoke("Bolum2VideoInvoke", 17);
        }
        else if (Application.loadedLevel == 13)
        {
            print("Bolum3VideoInvoke");
            Invoke("Bolum3VideoInvoke", 27);
            print("Bolum3VideoInvoke2222");


        }
        else if (Application.loadedLevel == 14)
        {
            Invoke("Bolum4VideoInvoke", 27);
        }
        else if (Application.loadedLevel == 15)
        {
            Invoke("Bolum5VideoInvoke", 47);
        }

    }
    void Bolum1VideoInvoke()
    {
        GecisCode.level = "3";
        Application.LoadLevel("GecisEkran");
    }

    void Bolum2VideoInvoke()
    {
       GecisCode.level = "4";
        Application.LoadLevel("GecisEkran");
    }
    void Bolum3VideoInvoke()
    {
        print("999999999999999999999999999999999999999999999");
        GecisCode.level = "5";
        Application.LoadLevel("GecisEkran");
    }

    void Bolum4VideoInvoke()
    {
        GecisCode.level = "6";
        Application.LoadLevel("GecisEkran");
    }
     void Bolum5VideoInvoke()
    {
         GecisCode.level = "GirisEkrani";
        Application.LoadLevel("GecisEkran");
    }


    // Update is called once per frame
    void Update () {
		
	}

    public void Level1Finish()
    {

    }
}
