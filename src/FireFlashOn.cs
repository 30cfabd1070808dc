using UnityEngine;

public class FireFlashOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public AudioSource aud;
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Drops aud to 0.1 volume while a turkishSoldier stays inside. Nothing here raises it back.
    /// </summary>
    void OnTriggerStay(Collider target)
    {
        if (target.gameObject.tag == "turkishSoldier")
        {
            aud.volume=0.1f;
        }  
    }  

}
