using UnityEngine;

public class HakkındaCode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns to the main menu scene GirisEkrani.
    /// </summary>
    public void geri()
    {

        Application.LoadLevel("GirisEkrani");

    }
}
