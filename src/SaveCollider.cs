using UnityEngine;

/// <summary>
/// Defines no behaviour beyond empty Unity callbacks.
/// </summary>
public class SaveCollider : MonoBehaviour {





    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
}
