/*
 * Steps through a tutorial of four pictures: each skip hides the current picture and, three
 * seconds later, activates the next advance object. The fifth skip sets the level and loads the
 * transition scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialCode : MonoBehaviour {
    public GameObject Pic1;
    public GameObject Pic2;
    public GameObject Pic3;
    public GameObject Pic4;

    public GameObject gec1;
    public GameObject gec2;
    public GameObject gec3;
    public GameObject gec4;
    public GameObject gec5;
	// Use this for initialization
	void Start () {
        // The first advance object appears three seconds after start; the later ones are scheduled
        // by the skip methods.
        Invoke("Gec1Open", 3f);
	}
	
	// Update is called once per frame
	void Update () {
        
    }

    void Gec1Open()
    {
        gec1.SetActive(true);
    }
    void Gec2Open()
    {
        gec2.SetActive(true);
    }
    void Gec3Open()
    {
        gec3.SetActive(true);
    }
    void Gec4Open()
    {
        gec4.SetActive(true);
    }
    void Gec5Open()
    {
        gec5.SetActive(true);
    }
    public void skip1() //1.resimden 2.resme geçmeyi sağlıyor
    {
       Pic1.SetActive(false);
       // Invoke looks the method up by its string name, so this text must match the method name
       // exactly.
       Invoke("Gec2Open", 3f);

    }
    public void skip2() 
    {
        Pic2.SetActive(false);
        Invoke("Gec3Open", 3f);
    }
    public void skip3()
    {
        Pic3.SetActive(false);
        Invoke("Gec4Open", 3f);
    }
    public void skip4()
    {
        Pic4.SetActive(false);
        Invoke("Gec5Open", 3f);
    }
    public void skip5()
    {
        GecisCode.level = "1";
        Application.LoadLevel("GecisEkran");
    }
}
