/*
 * Button handlers for level selection. Each writes a level key from "1" to "6" to the static
 * GecisCode.level, then loads the transition scene "GecisEkran". The key is set before the load,
 * and static fields outlast scene loads, so the key is in place when that scene starts.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void iha()
    {
        GecisCode.level = "1";
        Application.LoadLevel("GecisEkran");
    }
    public void level2()
    {
        GecisCode.level = "2";
        Application.LoadLevel("GecisEkran");
    }
    public void level3()
    {
        GecisCode.level = "3";
        Application.LoadLevel("GecisEkran");
    }
    public void level4()
    {
        GecisCode.level = "4";
        Application.LoadLevel("GecisEkran");
    }
    public void level5()
    {
        GecisCode.level = "5";
        Application.LoadLevel("GecisEkran");
    }
    public void level6()
    {
        GecisCode.level = "6";
        Application.LoadLevel("GecisEkran");
    }


}
