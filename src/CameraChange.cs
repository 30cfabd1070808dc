using UnityEngine;

public class CameraChange : MonoBehaviour
{
    public Camera IHAcam;
    public Camera TPScam;
    // Start is called before the first frame update
    void Start()
    {
        TPScam.enabled = true;
        IHAcam.enabled = false;
        // Starts on TPScam, then after two seconds switches to IHAcam through Invoke by method
        // name.
        Invoke("GoIHAcam", 2f);
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    public void GoIHAcam()
    {
        TPScam.enabled = false;
        IHAcam.enabled = true;
    }

}
