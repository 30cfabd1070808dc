using UnityEngine;

public class FoundEventCamera : MonoBehaviour
{

    /// <summary>
    /// Holds a scene reference in can; the component has no behaviour.
    /// </summary>
    public GameObject can;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
