using UnityEngine;

/// <summary>
/// Removes its own game object when MouseDown is called.
/// </summary>
public class DestroyEnemyMissle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void MouseDown()
    {
        Destroy(gameObject);
    }
}
