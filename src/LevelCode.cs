/*
 * Plays a timed camera sequence when the scene starts, using chained Invoke calls. The
 * third-person camera shows for 5 seconds, then the other camera for 5, then the third-person
 * camera again for good. ChangeScene1 goes to level select by way of the transition scene.
 */
using UnityEngine;

public class LevelCode : MonoBehaviour {

	public Camera Kanatcam;
	public Camera TPScam;
    public GameObject Talkbuble;
    
    // Use this for initialization
    void Start () {
        
        TPScam.enabled = true;
		Kanatcam.enabled = false;
        Invoke("ChangeCam", 5);
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    public void ChangeScene1()
    {
        GecisCode.level = "LevelSelect";
        Application.LoadLevel("GecisEkran");
    }

    void ChangeCam()
    {
        TPScam.enabled = false;
        Kanatcam.enabled = true;
        Invoke("GoTPScam", 5);
    }

    void GoTPScam()
    {
        TPScam.enabled = true;
        Kanatcam.enabled = false;
    }

    public void NextButton()
    {
        Talkbuble.SetActive(false);
    }
}
