using UnityEngine;

public class SaveColl : MonoBehaviour {

    
    /// <summary>
    /// Static counter, never reset in this class. Every entry counts, including repeats.
    /// </summary>
    public static int SavedTurkish = 0;



    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider target)
    {
        if(target.gameObject.tag == "turkishSoldier")
        {
            SavedTurkish = SavedTurkish + 1;
        }
    }

}
