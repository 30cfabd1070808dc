using UnityEngine;
using UnityEngine.SceneManagement;

public class GecisCode : MonoBehaviour
{
     /// <summary>
     /// Static, so the caller sets the destination before loading this transition scene.
     /// </summary>
     public static string level;
    // Start is called before the first frame update
    void Start()
    {
       
        // Loads that destination scene after five seconds.
        Invoke("SonrakiLevel", 5f);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

   public void SonrakiLevel()
    {
        Application.LoadLevel(level);
    }
}
