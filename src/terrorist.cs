/*
 * Keeps the muzzle flash hidden and the audio muted until the object enters the trigger named
 * "TerroristhouseHasarArea", then shows the flash and unmutes the audio.
 */
using UnityEngine;

public class terrorist : MonoBehaviour {

    public GameObject muzzleFlash;

    public AudioSource audio;
	// Use this for initialization
	void Start () {
        muzzleFlash.SetActive(false);
        audio = GetComponent<AudioSource>();
        audio.mute = true;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.name == "TerroristhouseHasarArea")
        {
            muzzleFlash.SetActive(true);
            audio.mute = false;
        }
    }

}
