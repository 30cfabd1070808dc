using UnityEngine;

/// <summary>
/// Removes its own game object when it is tapped (the engine calls OnMouseDown).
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

    void OnMouseDown()
    {
        Destroy(gameObject);
    }
}
