using UnityEngine;

/// <summary>
/// Stretches this object's X scale by the charge time that is written into the static linetime.
/// </summary>
public class Player1LineChange : MonoBehaviour
{
    public static float linetime;

    Vector3 scale_start;

    float x_start;

    // Start is called before the first frame update
    void Start()
    {
        scale_start = gameObject.GetComponent<Transform>().localScale;
        x_start = scale_start.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame the width is the starting width times (linetime+1); with 2 s of charge it is
        // 3 times as wide, and it goes back to normal when linetime is 0.
        scale_start.x = x_start * (linetime+1);
        gameObject.GetComponent<Transform>().localScale = scale_start;
    }
}
