using UnityEngine;

public class SavedSoldier : MonoBehaviour {


    int SaveSoldier;
    public GameObject levelEndPanel;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider target)
    {
        // Counts and destroys every entering object regardless of tag. The sixth entry shows the
        // end panel.
        SaveSoldier = SaveSoldier + 1;
        if (SaveSoldier>=6)
        {
            levelEndPanel.SetActive(true);
        }
        Destroy(target.gameObject);
    }
}
