using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component has no effect on its object.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update() {

    }
}
