/*
 * Loads the saved volume into a slider at start, then each frame copies the slider into the static
 * ses, saves it and applies it to the music.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class settingsCode : MonoBehaviour
{
    public Slider sesSlider;
    public static float ses;
    public AudioSource music;
    public AudioSource warSounds;

    // Use this for initialization
    void Start()
    {
        ses = PlayerPrefs.GetFloat("ses", 0.18f);
        sesSlider.value = ses;

    }

    // Update is called once per frame
    void Update()
    {
        ses = sesSlider.value;
        PlayerPrefs.SetFloat("ses", ses);

        music.volume = ses;
        
    }

    public void BackToMainMenu() //Bloklara dönük buton
    {
        Application.LoadLevel("GirisEkrani");
    }

    public void PlusMusic()
    {
        // The slider clamps its value to its own range, so repeated presses stop at either end.
        sesSlider.value = sesSlider.value + 0.01f;
    }

    public void MinusMusic()
    {
        sesSlider.value = sesSlider.value - 0.01f;
    }


}
