using UnityEngine;

public class DestroyTerrorist : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Removes any object tagged BuildingHealth that enters this trigger.
    /// </summary>
    void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.tag == "BuildingHealth")
        {
            Destroy(target.gameObject);
        }
    }
}
