using UnityEngine;

/// <summary>
/// The road that EnemyAI drives: this object's children, in order. Awake runs before any
/// EnemyAI.Start, so the points are filled in time.
/// </summary>
public class Waypoints : MonoBehaviour
{
    public static Transform[] points;

    void Awake()
    {
        points = new Transform[transform.childCount];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = transform.GetChild(i);
        }
    }
}
