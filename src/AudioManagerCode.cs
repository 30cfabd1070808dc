using UnityEngine;

public class AudioManagerCode : MonoBehaviour
{
    public AudioSource music;
    public AudioSource warSounds;
    // Start is called before the first frame update
    void Start()
    {
        // Volume comes from the saved "ses" key; GetFloat returns 0 when it was never set.
        music.volume = PlayerPrefs.GetFloat("ses");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
