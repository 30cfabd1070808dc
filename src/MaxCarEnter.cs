/*
 * Counts objects tagged "BuildingHealth" entering its trigger in a static tally read by level
 * code, destroying each one. Counting stops once the end panel is showing.
 */
using UnityEngine;

public class MaxCarEnter : MonoBehaviour {

    public GameObject Deadanel;

    public GameObject levelendpanel;

    public static int MaxCarNumber = 0;

    // Use this for initialization
    void Start () {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.tag == "BuildingHealth" && levelendpanel.activeInHierarchy==false)
        {
            MaxCarNumber++;
           print("Car Entered:::" + MaxCarNumber);
            Destroy(target.gameObject);


            // The third car to get through shows the dead panel and pauses time.
            if (MaxCarNumber >= 3)
            {
                print("KAYBETTINNN");

                Deadanel.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }






}
